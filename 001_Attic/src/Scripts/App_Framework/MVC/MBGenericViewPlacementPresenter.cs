using UnityEngine;

/// <summary>
/// A presenter whose view is the object managed by the
/// placement on the same GameObject.
/// </summary>
public abstract class MBGenericViewPlacementPresenter<ModelType, ViewType, PlacementType> : MBPresenter, GenericPresenter<ModelType, ViewType>
	where ModelType : class
	where ViewType : Component
	where PlacementType : PrefabGenericObjectPlacement<ViewType>
{
	protected ViewType m_view;
	ModelType m_model;

	public ViewType View
	{
		get{
			if(m_view == null){
				m_view = GetComponent<PlacementType>().ManagedObject;
			}
			return m_view;
		}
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

	/// <summary>
	/// Binds to the model and goes: owners Reset before and Unbind after.
	/// </summary>
	public virtual void GoWith(ModelType model)
	{
		Model = model;
		Bind();
		Go();
	}

	public override void Reset()
	{
		m_view = View;
	}

	protected void ReleaseView()
	{
		GetComponent<PlacementType>().Delete();
		m_view = null;
	}
}
