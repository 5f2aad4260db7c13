/// <summary>
/// A sprite taken from a SpritePool. Delete gives it back to the pool.
/// </summary>
public class PoolableSprite : PackedSprite
{
	public void Delete()
	{
		gameObject.SetActive(false);
	}
}
