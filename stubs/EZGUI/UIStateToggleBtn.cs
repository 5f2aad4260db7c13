// Stand-in for EZ GUI's UIStateToggleBtn: a button with numbered states; a tap moves it to the
// next state, then calls its value-changed delegate.
public class UIStateToggleBtn : AutoSpriteControlBase
{
	// How many states the button cycles through (set up in the editor in EZ GUI).
	public int stateCount = 2;
	protected int curStateIndex;

	public int StateNum
	{
		get{ return curStateIndex; }
	}

	public void SetToggleState(int s)
	{
		curStateIndex = s;
	}

	public void SetState(int s)
	{
		SetToggleState(s);
	}

	public void ToggleState()
	{
		SetToggleState((curStateIndex + 1) % stateCount);
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		base.OnInput(ref ptr);
		if(!m_controlIsEnabled || IsHidden()){
			return;
		}
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP){
			ToggleState();
			if(changeDelegate != null){
				changeDelegate(this);
			}
		}
	}
}
