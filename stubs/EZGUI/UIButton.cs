// Stand-in for EZ GUI's UIButton: a tap on it (OnInput with a TAP) calls its value-changed delegate.
public class UIButton : AutoSpriteControlBase
{
	public override void OnInput(ref POINTER_INFO ptr)
	{
		base.OnInput(ref ptr);
		if(!m_controlIsEnabled || IsHidden()){
			return;
		}
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && changeDelegate != null){
			changeDelegate(this);
		}
	}
}
