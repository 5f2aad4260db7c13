/*
 * Shows or hides both star sprites together through their placements' managed objects.
 */
using UnityEngine;

public class Stars : MonoBehaviour
{
	public LLSpritePlacement m_star1;
	public LLSpritePlacement m_star2;
	
	
	public void Hide(bool tf)
	{
		m_star1.ManagedObject.Hide(tf);
		m_star2.ManagedObject.Hide(tf);		
	}
}
