public class TTUIEZSpriteText : TTUIText {
	private SpriteText m_spriteText;

	public TTUIEZSpriteText(SpriteText spriteText) {
		m_spriteText = spriteText;
	}

	public string Text {
		get { return m_spriteText.Text; }
		set { m_spriteText.Text = value; }
	}

	public void Hide(bool tf) {
		m_spriteText.Hide(tf);
	}
}
