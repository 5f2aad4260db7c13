using UnityEngine;

public class ContainerClippingUIListButton : UIListButton
{
	public SpriteText[] ChildLabels
	{
		set{
		}
	}

	public SpriteRoot[] ChildSprites
	{
		set{
		}
	}

	public Clippable[] ChildClippables
	{
		set{
		}
	}

	public AutoSpriteControlBase[] ChildControls
	{
		set{
		}
	}

	public void AddClippables(Clippable[] clippables)
	{
	}

	public void AddSpriteRoot(SpriteRoot[] sprites)
	{
	}

	public void Reclip()
	{
	}

	public void Reset()
	{
	}
}
