using UnityEngine;

/// <summary>
/// The loading indicator in the Unity editor, which has no native
/// one: it keeps whether it is shown and logs each change.
/// </summary>
public class UnityLoadingIndicatorFacade : LoadingIndicatorFacade
{
	bool m_isShown;

	public bool IsShown
	{
		get{
			return m_isShown;
		}
	}

	public void ShowLoadingIndicator()
	{
		m_isShown = true;
		Debug.Log("[" + Time.time + "] " + GetType() + "::ShowLoadingIndicator");
	}

	public void HideLoadingIndicator()
	{
		m_isShown = false;
		Debug.Log("[" + Time.time + "] " + GetType() + "::HideLoadingIndicator");
	}
}
