using UnityEngine;

public abstract class MBGenericViewComponentPresenter<ModelType, ViewType> : MBPresenter, GenericPresenter<ModelType, ViewType>
	where ModelType : class
	where ViewType : class
{
	protected ViewType m_view;
	ModelType m_model;

	public ViewType View
	{
		get{
			if(m_view == null){
				m_view = FindView();
			}
			return m_view;
		}
	}

	protected virtual ViewType FindView()
	{
		return GetComponent(typeof(ViewType)) as ViewType;
	}

	public virtual ModelType Model
	{
		get{
			return m_model;
		}
		set{
			m_model = value;
		}
	}

	public virtual void GoWith(ModelType model)
	{
		m_view = View;
		Model = model;
		Bind();
		Go();
	}

	public override void Reset()
	{
		m_view = View;
	}
}
