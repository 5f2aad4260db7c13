/*
 * Hands out the home and back buttons that its two placement fields manage.
 */
using UnityEngine;

public class NavBarView : MBView
{
	public LLButtonPlacement m_homeButton;
	public LLButtonPlacement m_backButton;

	public UIButton HomeButton
	{
		get
		{
			return m_homeButton.ManagedObject;
		}
	}
	
	public UIButton BackButton
	{
		get
		{
			return m_backButton.ManagedObject;
		}
	}
}
