// Stand-in for EZ GUI's PackedSprite: an animated sprite. It holds which animation and frame it
// shows; animations end at once (no frames are run), so it is never animating. No drawing.
public class PackedSprite : SpriteRoot
{
	protected int m_curAnim = -1;
	protected int m_curFrame;

	public void PlayAnim(int index)
	{
		PlayAnim(index, 0);
	}

	public void PlayAnim(int index, int frame)
	{
		m_curAnim = index;
		m_curFrame = frame;
	}

	// Plays the animation unless it is the one already shown.
	public void DoAnim(int index)
	{
		if(m_curAnim != index){
			PlayAnim(index);
		}
	}

	public void StopAnim()
	{
		m_curFrame = 0;
	}

	public void PauseAnim()
	{
	}

	public bool IsAnimating()
	{
		return false;
	}
}
