// Stand-in for EZ GUI's UIPanel: a panel of a UIPanelManager, known by its index. Its transitions
// (one for each UIPanelManager.SHOW_MODE) end at once.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public int index;
	EZTransition[] m_transitions;

	public EZTransition GetTransition(UIPanelManager.SHOW_MODE mode)
	{
		if(m_transitions == null){
			m_transitions = new EZTransition[4];
			for(int i = 0; i < m_transitions.Length; i++){
				m_transitions[i] = new EZTransition(((UIPanelManager.SHOW_MODE)i).ToString());
			}
		}
		return m_transitions[(int)mode];
	}

	public void StartTransition(UIPanelManager.SHOW_MODE mode)
	{
		GetTransition(mode).Start();
	}
}
