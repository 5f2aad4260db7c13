using QuameVio.Lib;

public class IntroScreen : QuameVio.Service.Place
{
  protected IntroScreen() : base("intro") {}
  public static readonly IntroScreen PLACE = new IntroScreen();
}
