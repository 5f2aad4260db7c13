/*
 * Sets the UIManager drag threshold to the screen height divided by 30, clamped to 12–24. For
 * example, 480 px gives 16 and 1080 px gives 24. Gameplay mode uses the same value.
 */
using UnityEngine;

public class DLUIManager
{
    public static void MenuMode()
    {
        float newThreshold = Mathf.Clamp(Screen.height / 30f, 12f, 24f);   // Lower click/tap drag sensitivity
        ServiceLocator.Get.GetService<UIManager>().dragThreshold = newThreshold;
    }
    public static void GamePlayMode()
    {
        MenuMode();
    }
}
