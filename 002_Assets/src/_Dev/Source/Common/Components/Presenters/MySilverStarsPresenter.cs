/*
 * Shows the silver star count from the shared MySilverStarsModel, either rendering at once when
 * the model is loaded or after LoadSucceeded fires. Pressing the button opens a modal alert found
 * on the same GameObject. Unbind undoes both of Bind's hookups and unbinds the alert if one was
 * found.
 */
using System;

public class MySilverStarsPresenter : MBGenericViewPlacementPresenter<MySilverStarsModel, MySilverStarsView, MySilverStarsViewPlacement>
{
	private ModalAlertPopupPresenter m_alertPresenter;

	public override MySilverStarsModel Model
	{
		get
		{
			return ServiceLocator.Get.GetService<MySilverStarsModel>();
		}
	}

	public override void Bind()
	{
		Model.LoadSucceeded += OnQtyUpdate;
		m_view.Button.SetValueChangedDelegate(OnButtonClicked);
	}

	public override void Go()
	{
		if (Model.IsLoaded)
		{
			GoWithModel();
			return;
		}
		// Cleared only on the loading path; when the model is already loaded, GoWithModel
		// overwrites the label directly.
		m_view.QtyLabel.Text = string.Empty;
		Model.Load();
	}

	private void OnQtyUpdate(object sender, EventArgs args)
	{
		GoWithModel();
	}

	private void GoWithModel()
	{
		MySilverStarsModel model = Model;
		m_view.QtyLabel.Text = model.Qty.ToString();
	}

	public override void Unbind()
	{
		Model.LoadSucceeded -= OnQtyUpdate;
		m_view.Button.SetValueChangedDelegate(null);
		if (m_alertPresenter != null)
		{
			m_alertPresenter.Unbind();
		}
		ReleaseView();
	}

	private void OnButtonClicked(IUIObject o)
	{
		if (m_alertPresenter == null)
		{
			// Looked up lazily on the first click and cached; if no such component is attached,
			// the click does nothing.
			m_alertPresenter = GetComponent(typeof(ModalAlertPopupPresenter)) as ModalAlertPopupPresenter;
		}
		if (m_alertPresenter != null)
		{
			m_alertPresenter.Open();
		}
	}
}
