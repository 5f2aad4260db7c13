using UnityEngine;

public class CellViewBkg : MonoBehaviour
{
	public ContainerClippingUIListButton Button
	{
		get{
			return GetComponent<ContainerClippingUIListButton>();
		}
	}
}
