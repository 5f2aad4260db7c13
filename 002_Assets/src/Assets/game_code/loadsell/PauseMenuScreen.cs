using UnityEngine;

public class PauseMenuScreen : Place
{
    protected PauseMenuScreen() : base("pause_menu") { }

    /// <summary>
    /// The single instance used as this screen's Place. The protected constructor keeps other code
    /// from creating more.
    /// </summary>
    public static readonly PauseMenuScreen PLACE = new PauseMenuScreen();
}
