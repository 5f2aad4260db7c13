/*
 * A navigation place named "intro", exposed as the shared PLACE instance.
 */
using QuameVio.Lib;

public class IntroScreen : Place
{
  protected IntroScreen() : base("intro") {}
  public static readonly IntroScreen PLACE = new IntroScreen();
}
