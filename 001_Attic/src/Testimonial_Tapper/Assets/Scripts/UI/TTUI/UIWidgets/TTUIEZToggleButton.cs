using System;

///<summary>an EZ state toggle button as a toggle: a tap moves it to its next state, whose label it shows.</summary>
public class TTUIEZToggleButton : TTUIToggle {
	private UIStateToggleBtn m_button;
	private string[] m_stateLabels;

	public event EventHandler ValueUpdated;

	public TTUIEZToggleButton(UIStateToggleBtn button) {
		m_button = button;
		m_stateLabels = new string[button.stateCount];
		m_button.SetValueChangedDelegate(OnButtonToggled);
	}

	public int CurStateNum {
		get { return m_button.StateNum; }
	}

	public int NumStates {
		get { return m_button.stateCount; }
	}

	public bool ControlEnabled {
		set { m_button.controlIsEnabled = value; }
	}

	public void SetStateLabel(int stateNum, string label) {
		m_stateLabels[stateNum] = label;
		ShowStateLabel();
	}

	public void SetToggleState(int stateNum, bool suppressEvent) {
		m_button.SetToggleState(stateNum);
		ShowStateLabel();
		if (!suppressEvent && ValueUpdated != null) {
			ValueUpdated(this, EventArgs.Empty);
		}
	}

	public void Hide(bool tf) {
		m_button.Hide(tf);
	}

	private void ShowStateLabel() {
		m_button.Text = m_stateLabels[m_button.StateNum];
	}

	private void OnButtonToggled(IUIObject obj) {
		ShowStateLabel();
		if (ValueUpdated != null) {
			ValueUpdated(this, EventArgs.Empty);
		}
	}
}
