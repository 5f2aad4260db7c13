/*
 * Defines one shared tutorial place instance, built with the name "tutorial".
 */
using NorleRel;

public class TutorialScreen : Place
{
    static public readonly TutorialScreen PLACE = new TutorialScreen();
    protected TutorialScreen() : base("tutorial") { }
}
