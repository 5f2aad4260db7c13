// Stand-in for EZ GUI's UITextField: holds its text; a tap gives it the focus, which calls its
// focus delegate.
public class UITextField : AutoSpriteControlBase
{
	public delegate void FocusDelegate(UITextField field);

	protected FocusDelegate focusDelegate;

	public void SetFocusDelegate(FocusDelegate del)
	{
		focusDelegate = del;
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		base.OnInput(ref ptr);
		if(!m_controlIsEnabled || IsHidden()){
			return;
		}
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && focusDelegate != null){
			focusDelegate(this);
		}
	}
}
