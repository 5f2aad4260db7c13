/// <summary>
/// Single shared Place instance for the free music player, identified by its name.
/// </summary>
public class FreeMusicPlayerScreen : Place {
	public static readonly FreeMusicPlayerScreen PLACE = new FreeMusicPlayerScreen();
	protected FreeMusicPlayerScreen() : base("free_music_player") {}
}
