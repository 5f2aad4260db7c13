using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list button that contains the labels, sprites, clippables and
/// controls of its cell, and clips them to the visible part of its
/// list. Nothing is drawn here, so there is nothing to clip.
/// </summary>
public class ContainerClippingUIListButton : UIListButton
{
	List<SpriteText> m_childLabels = new List<SpriteText>();
	List<SpriteRoot> m_childSprites = new List<SpriteRoot>();
	List<Clippable> m_childClippables = new List<Clippable>();
	List<AutoSpriteControlBase> m_childControls = new List<AutoSpriteControlBase>();

	public SpriteText[] ChildLabels
	{
		set{
			m_childLabels = new List<SpriteText>(value);
		}
	}

	public SpriteRoot[] ChildSprites
	{
		set{
			m_childSprites = new List<SpriteRoot>(value);
		}
	}

	public Clippable[] ChildClippables
	{
		set{
			m_childClippables = new List<Clippable>(value);
		}
	}

	public AutoSpriteControlBase[] ChildControls
	{
		set{
			m_childControls = new List<AutoSpriteControlBase>(value);
		}
	}

	public void AddClippables(Clippable[] clippables)
	{
		m_childClippables.AddRange(clippables);
	}

	public void AddSpriteRoot(SpriteRoot[] sprites)
	{
		m_childSprites.AddRange(sprites);
	}

	public void Reclip()
	{
	}

	// Forgets what it contains.
	public void Reset()
	{
		m_childLabels.Clear();
		m_childSprites.Clear();
		m_childClippables.Clear();
		m_childControls.Clear();
	}
}
