/*
 * Defines the single named place that identifies the avatar closet screen.
 */
using QuameVio.GenericUI.Presenters;

public class DLAvatarClosetPlace : Place
{
    public static readonly DLAvatarClosetPlace PLACE = new DLAvatarClosetPlace("avatar_closet");

    protected DLAvatarClosetPlace(string name)
    : base(name)
    {
    }
}
