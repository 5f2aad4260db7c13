using System;
using UnityEngine;

public abstract class GenericModalAlertPopupPresenter<M, V> : MBPresenter, ModalAlertPopupPresenter
	where M : class
	where V : class
{
	public V m_viewPrefab;
	protected V m_view;
	M m_model;
	ModalAlertModel m_modalAlertModel;
	bool m_isOpen;

	public ModalAlertModel ModalAlertModel
	{
		get{
			if(m_modalAlertModel == null){
				m_modalAlertModel = ServiceLocator.Get.GetService<ModalAlertModel>();
			}
			return m_modalAlertModel;
		}
		set{
			m_modalAlertModel = value;
		}
	}

	public virtual M Model
	{
		get{
			return m_model;
		}
		set{
			m_model = value;
		}
	}

	public V View
	{
		get{
			return m_view;
		}
	}

	public bool IsOpen
	{
		get{
			return m_isOpen;
		}
	}

	void Awake()
	{
		if(!m_isOpen && m_viewPrefab != null){
			ShowView(m_viewPrefab, false);
		}
	}

	public void Open(M model)
	{
		Model = model;
		Open();
	}

	public void Open()
	{
		if(!m_isOpen){
			m_isOpen = true;
			Reset();
			Bind();
			ModalAlertModel.AddAlert(this);
		}
		Go();
	}

	public void Close()
	{
		if(!m_isOpen){
			return;
		}
		m_isOpen = false;
		ModalAlertModel.RemoveAlert(this);
		Unbind();
		ShowView(m_view, false);
		DoClose();
	}

	public override void Reset()
	{
		m_view = m_viewPrefab;
	}

	public override void Bind()
	{
		MBModalAlertPopupView view = m_view as MBModalAlertPopupView;
		view.CancelButton.SetValueChangedDelegate(OnCancelButtonClicked);
		view.ConfirmButton.SetValueChangedDelegate(OnConfirmButtonClicked);
		BindAdditionalButtons();
	}

	public override void Go()
	{
		ShowView(m_view, true);
		SetupAlert();
	}

	public override void Unbind()
	{
		MBModalAlertPopupView view = m_view as MBModalAlertPopupView;
		if(view != null){
			view.CancelButton.SetValueChangedDelegate(null);
			view.ConfirmButton.SetValueChangedDelegate(null);
		}
	}

	protected T ViewAs<T>() where T : class
	{
		return m_view as T;
	}

	protected abstract void SetupAlert();

	protected virtual void BindAdditionalButtons()
	{
	}

	protected virtual void OnConfirmClicked(object sender, EventArgs args)
	{
		Close();
	}

	protected virtual void OnCancelClicked(object sender, EventArgs args)
	{
		Close();
	}

	protected virtual void DoClose()
	{
	}

	void OnConfirmButtonClicked(IUIObject o)
	{
		OnConfirmClicked(o, EventArgs.Empty);
	}

	void OnCancelButtonClicked(IUIObject o)
	{
		OnCancelClicked(o, EventArgs.Empty);
	}

	static void ShowView(V view, bool shown)
	{
		((Component)(object)view).gameObject.SetActiveRecursively(shown);
	}
}
