// Stand-in for EZ GUI's UIRadioBtn: a tap sets it on; turning one on turns off the others of its
// group (same radioGroup, and same parent where useParentForGrouping). A change of value calls
// the value-changed delegate.
using UnityEngine;

public class UIRadioBtn : AutoSpriteControlBase
{
	public int radioGroup;
	public bool useParentForGrouping = true;
	protected bool radioValue;

	public bool Value
	{
		get{ return radioValue; }
		set{
			bool prevValue = radioValue;
			radioValue = value;
			if(radioValue){
				PopOtherButtonsInGroup();
			}
			if(prevValue != radioValue && changeDelegate != null){
				changeDelegate(this);
			}
		}
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		base.OnInput(ref ptr);
		if(!m_controlIsEnabled || IsHidden()){
			return;
		}
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP){
			Value = true;
		}
	}

	void PopOtherButtonsInGroup()
	{
		foreach(UIRadioBtn other in FindObjectsOfType(typeof(UIRadioBtn))){
			if(other != this && other.radioGroup == radioGroup && other.useParentForGrouping == useParentForGrouping
				&& (!useParentForGrouping || other.transform.parent == transform.parent)){
				other.Value = false;
			}
		}
	}
}
