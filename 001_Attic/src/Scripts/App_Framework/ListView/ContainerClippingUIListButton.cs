using UnityEngine;

/// <summary>
/// A list button that contains the labels, sprites, clippables and
/// controls of its cell, and clips them to the visible part of its
/// list. Nothing is drawn here, so there is nothing to clip or keep.
/// </summary>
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
