// Stand-in for EZ GUI's AutoSpriteControlBase: the base of its sprite controls (buttons, toggles...).
// Holds its label (a child SpriteText), enabled and hidden state, and its delegates. No drawing.
using UnityEngine;

public class AutoSpriteControlBase : SpriteRoot, IUIObject
{
	protected bool m_controlIsEnabled = true;
	protected EZValueChangedDelegate changeDelegate;
	protected EZInputDelegate inputDelegate;
	SpriteText m_spriteText;

	public virtual bool controlIsEnabled
	{
		get{ return m_controlIsEnabled; }
		set{ m_controlIsEnabled = value; }
	}

	// The label: the SpriteText of the child named "Text", made when first needed.
	public SpriteText spriteText
	{
		get{
			if(m_spriteText == null){
				Transform t = transform.Find("Text");
				if(t != null){
					m_spriteText = t.GetComponent<SpriteText>();
				}
				if(m_spriteText == null){
					GameObject go = new GameObject("Text");
					go.transform.parent = transform;
					m_spriteText = go.AddComponent<SpriteText>();
					m_spriteText.Hide(IsHidden());
				}
			}
			return m_spriteText;
		}
	}

	public virtual string Text
	{
		get{ return spriteText.Text; }
		set{ spriteText.Text = value; }
	}

	public override void Hide(bool tf)
	{
		base.Hide(tf);
		spriteText.Hide(tf);
	}

	public virtual void OnInput(ref POINTER_INFO ptr)
	{
		if(inputDelegate != null){
			inputDelegate(ref ptr);
		}
	}

	public void SetValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate = del;
	}

	public void SetInputDelegate(EZInputDelegate del)
	{
		inputDelegate = del;
	}

	public void AddInputDelegate(EZInputDelegate del)
	{
		inputDelegate += del;
	}

	public void RemoveInputDelegate(EZInputDelegate del)
	{
		inputDelegate -= del;
	}
}
