/*
 * On Awake, hooks the same GameObject's UIButton so every value change dispatches m_notification
 * on the NotificationBus together with the button. The other two methods hide or show that button.
 */
using UnityEngine;

public class NotificationButton<NotificationType> : MonoBehaviour
{
    public NotificationType m_notification;

    /////////////////////////////////////////////////
    // public methods
    /////////////////////////////////////////////////

    void Awake()
    {
        UIButton uiButton = gameObject.GetComponent<UIButton>();
        uiButton.SetValueChangedDelegate((btn) =>
            {
                // m_notification is read when the button fires, not in Awake, so later changes to
                // the field take effect.
                NotificationBus.Get.Dispatch<NotificationType>(m_notification, uiButton);
            });
    }

    public void HideButton()
    {
        UIButton uiButton = gameObject.GetComponent<UIButton>();
        uiButton.Hide(true);
    }

    public void ShowButton()
    {
        UIButton uiButton = gameObject.GetComponent<UIButton>();
        uiButton.Hide(false);
    }
}
