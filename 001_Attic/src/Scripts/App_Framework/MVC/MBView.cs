using UnityEngine;

public abstract class MBView : MonoBehaviour, View
{
	protected Presenter m_presenter;

	public virtual Presenter Presenter
	{
		get{
			if(m_presenter == null){
				Transform host = PresenterIsParent && transform.parent != null ? transform.parent : transform;
				m_presenter = host.GetComponent(typeof(Presenter)) as Presenter;
			}
			return m_presenter;
		}
	}

	protected void SetPresenter(Presenter presenter)
	{
		m_presenter = presenter;
	}

	protected T GetPresenter<T>() where T : class
	{
		return Presenter as T;
	}

	protected virtual bool PresenterIsParent
	{
		get{
			return false;
		}
	}

	public virtual void Reset()
	{
	}

	public virtual void Release()
	{
	}
}
