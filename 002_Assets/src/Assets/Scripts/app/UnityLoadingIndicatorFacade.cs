using UnityEngine;

/// <summary>
/// The loading indicator in the Unity editor, which has no native
/// one: it logs each change.
/// </summary>
public class UnityLoadingIndicatorFacade : LoadingIndicatorFacade
{
    public void ShowLoadingIndicator()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::ShowLoadingIndicator");
    }

    public void HideLoadingIndicator()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::HideLoadingIndicator");
    }
}
