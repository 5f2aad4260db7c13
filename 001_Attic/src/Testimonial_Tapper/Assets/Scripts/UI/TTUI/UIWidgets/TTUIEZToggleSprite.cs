using System;

///<summary>an EZ packed sprite as a toggle: each state is one of its animations; it has no labels and is not tapped.</summary>
public class TTUIEZToggleSprite : TTUIToggle {
	private PackedSprite m_sprite;
	private int m_curStateNum;

	public event EventHandler ValueUpdated { add {} remove {} }

	public TTUIEZToggleSprite(PackedSprite sprite) {
		m_sprite = sprite;
	}

	public int CurStateNum {
		get { return m_curStateNum; }
	}

	public int NumStates {
		get { throw new NotSupportedException(); }
	}

	public bool ControlEnabled {
		set {}
	}

	public void SetStateLabel(int stateNum, string label) {
	}

	public void SetToggleState(int stateNum, bool suppressEvent) {
		m_curStateNum = stateNum;
		m_sprite.PlayAnim(stateNum);
	}

	public void Hide(bool tf) {
		m_sprite.Hide(tf);
	}
}
