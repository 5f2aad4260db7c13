/*
 * Poolable star sprite that shows on as full white and off as 30 percent opaque white.
 */
using UnityEngine;

public class GoldStarView : PoolableSprite
{
	private static Color ON = Color.white;
	private static Color OFF = new Color(1f, 1f, 1f, 0.3f);

	public void DisplayStatus(bool onOff)
	{
		SetColor(onOff ? ON : OFF);
	}
}
