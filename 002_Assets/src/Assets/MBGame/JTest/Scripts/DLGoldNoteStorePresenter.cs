/*
 * Store screen that starts a player info bar with an empty model and unbinds it on teardown.
 */
using UnityEngine;

public class DLGoldNoteStorePresenter : GoldNoteStorePresenter
{
	public DLPlayerInfoPresenter m_playerInfoBar;



	protected override void ScreenGoSetup()
	{
		m_playerInfoBar.GoWith(NoModel.INSTANCE);
	}

	protected override void ScreenUnbind()
	{
		m_playerInfoBar.Unbind();
	
		base.ScreenUnbind();
	}
}
