using UnityEngine;

/// <summary>
/// The background of a list cell: its list button.
/// </summary>
public class CellViewBkg : MonoBehaviour
{
	public ContainerClippingUIListButton Button
	{
		get{
			return GetComponent<ContainerClippingUIListButton>();
		}
	}
}
