///<summary>the label of an EZ button; hiding it hides the button.</summary>
public class TTUIEZButtonText : TTUIText {
	private UIButton m_button;

	public TTUIEZButtonText(UIButton button) {
		m_button = button;
	}

	public string Text {
		get { return m_button.Text; }
		set { m_button.Text = value; }
	}

	public void Hide(bool tf) {
		m_button.Hide(tf);
	}
}
