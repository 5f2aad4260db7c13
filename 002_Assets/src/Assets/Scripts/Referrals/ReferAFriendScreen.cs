/// <summary>
/// Single shared Place instance that identifies the refer-a-friend screen.
/// </summary>
public class ReferAFriendScreen : Place
{
    public static readonly ReferAFriendScreen PLACE = new ReferAFriendScreen();

    protected ReferAFriendScreen() : base("refer_a_friend") { }
}
