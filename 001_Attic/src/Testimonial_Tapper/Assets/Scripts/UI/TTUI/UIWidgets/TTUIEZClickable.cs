using System;

public class TTUIEZClickable : TTUIClickable {
	private UIButton m_button;

	public event EventHandler Clicked;

	public TTUIEZClickable(UIButton button) {
		m_button = button;
		m_button.SetValueChangedDelegate(OnButtonClicked);
	}

	public void Hide(bool tf) {
		m_button.Hide(tf);
	}

	private void OnButtonClicked(IUIObject obj) {
		if (Clicked != null) {
			Clicked(this, EventArgs.Empty);
		}
	}
}
