public class SpritePool : GenericObjectPoolComponent<PoolableSprite>
{
	public float SpriteWidth
	{
		get{
			return Prefabs[0].width;
		}
	}

	public float SpriteHeight
	{
		get{
			return Prefabs[0].height;
		}
	}
}
