public class PoolableSprite : PackedSprite
{
	public void Delete()
	{
		gameObject.SetActive(false);
	}
}
