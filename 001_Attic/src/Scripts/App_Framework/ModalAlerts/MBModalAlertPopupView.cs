public class MBModalAlertPopupView : ModalAlertPopupView
{
	public PackedSprite m_window;
	public SpriteText m_headerLabel;
	public SpriteText m_messageLabel;
	public UIButton m_cancelButton;
	public UIButton m_confirmButton;

	public PackedSprite Window
	{
		get{
			return m_window;
		}
	}

	public SpriteText HeaderLabel
	{
		get{
			return m_headerLabel;
		}
	}

	public SpriteText MessageLabel
	{
		get{
			return m_messageLabel;
		}
	}

	public UIButton CancelButton
	{
		get{
			return m_cancelButton;
		}
	}

	public UIButton ConfirmButton
	{
		get{
			return m_confirmButton;
		}
	}

	public SpriteText HeaderText
	{
		get{
			return m_headerLabel;
		}
	}

	public SpriteText MessageText
	{
		get{
			return m_messageLabel;
		}
	}

	public UIButton CancelText
	{
		get{
			return m_cancelButton;
		}
	}

	public UIButton ConfirmText
	{
		get{
			return m_confirmButton;
		}
	}
}
