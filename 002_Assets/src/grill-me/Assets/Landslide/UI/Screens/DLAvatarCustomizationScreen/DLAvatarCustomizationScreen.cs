/*
 * Defines the single named place that identifies the avatar customization screen.
 */
using QuameVio.GenericUI.Presenters;

public class DLAvatarCustomizationScreen : Place
{
    public static DLAvatarCustomizationScreen PLACE = new DLAvatarCustomizationScreen("dl_avatar_customization");
    
    protected DLAvatarCustomizationScreen(string name)
    : base(name)
    {
    }
}
