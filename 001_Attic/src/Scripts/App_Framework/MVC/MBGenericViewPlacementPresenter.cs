using UnityEngine;

public abstract class MBGenericViewPlacementPresenter<ModelType, ViewType, PlacementType> : MBGenericViewComponentPresenter<ModelType, ViewType>
	where ModelType : class
	where ViewType : Component
	where PlacementType : PrefabGenericObjectPlacement<ViewType>
{
	protected override ViewType FindView()
	{
		return GetComponent<PlacementType>().ManagedObject;
	}

	protected void ReleaseView()
	{
		GetComponent<PlacementType>().Delete();
		m_view = null;
	}
}
