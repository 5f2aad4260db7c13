/*
 * Presenter with no model of its own that drives two child presenters. Reset resets both, Go
 * starts each with its model from the ServiceLocator, and Unbind unbinds both before releasing the
 * view.
 */
using UnityEngine;

public class DLPlayerInfoPresenter : MBGenericViewComponentPresenter<NoModel, DLPlayerInfoView>
{
    public MyGoldNotesPresenter m_myGoldNotesPresenter;
    public MySilverStarsPresenter m_silverStarsPresenter;

    public override void Reset()
    {
        base.Reset();
        m_myGoldNotesPresenter.Reset();
		m_silverStarsPresenter.Reset();
    }
    
    public override void Bind()
    {
    }
    
    public override void Go()
    {
        m_myGoldNotesPresenter.GoWith(ServiceLocator.Get.GetService<MyGoldNotesModel>());
		m_silverStarsPresenter.GoWith(ServiceLocator.Get.GetService<MySilverStarsModel>());
    }
    
    public override void Unbind()
    {
        m_myGoldNotesPresenter.Unbind();
		m_silverStarsPresenter.Unbind();

        m_view.Release();
    }
}
