using System;
using UnityEngine;

///<summary>a group of EZ radio buttons as one toggle: the state is the button that is on.</summary>
public class TTUIEZToggleRadioButtons : TTUIToggle {
	private UIRadioBtn[] m_radioBtns;
	private Color m_normalTextColor = Color.white;
	private Color m_selectedTextColor = Color.white;
	private bool m_suppressEvent;

	public event EventHandler ValueUpdated;

	public TTUIEZToggleRadioButtons(UIRadioBtn[] radioBtns) {
		m_radioBtns = radioBtns;
		foreach (UIRadioBtn radioBtn in m_radioBtns) {
			radioBtn.SetValueChangedDelegate(OnRadioBtnChanged);
		}
	}

	public int CurStateNum {
		get {
			int stateNum = Array.FindIndex(m_radioBtns, radioBtn => radioBtn.Value);
			return Mathf.Max(stateNum, 0);
		}
	}

	public int NumStates {
		get { return m_radioBtns.Length; }
	}

	public bool ControlEnabled {
		set {
			foreach (UIRadioBtn radioBtn in m_radioBtns) {
				radioBtn.controlIsEnabled = value;
			}
		}
	}

	public void SetStateLabel(int stateNum, string label) {
		m_radioBtns[stateNum].Text = label;
	}

	public void SetToggleState(int stateNum, bool suppressEvent) {
		m_suppressEvent = suppressEvent;
		m_radioBtns[stateNum].Value = true;
		m_suppressEvent = false;
		UpdateTextColors();
	}

	public void Hide(bool tf) {
		foreach (UIRadioBtn radioBtn in m_radioBtns) {
			radioBtn.Hide(tf);
		}
	}

	public void SetNormalAndSelectedTextColors(Color normal, Color selected) {
		m_normalTextColor = normal;
		m_selectedTextColor = selected;
		UpdateTextColors();
	}

	private void UpdateTextColors() {
		foreach (UIRadioBtn radioBtn in m_radioBtns) {
			radioBtn.spriteText.SetColor(radioBtn.Value ? m_selectedTextColor : m_normalTextColor);
		}
	}

	private void OnRadioBtnChanged(IUIObject obj) {
		if (!((UIRadioBtn)obj).Value) {
			return;
		}
		UpdateTextColors();
		if (!m_suppressEvent && ValueUpdated != null) {
			ValueUpdated(this, EventArgs.Empty);
		}
	}
}
