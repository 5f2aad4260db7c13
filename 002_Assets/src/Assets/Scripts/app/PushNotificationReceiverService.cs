using UnityEngine;

public interface PushNotificationReceiverService
{
    void Init();
    void EnablePushNotifications();
    void DisablePushNotifications();
    bool ArePushNotificationsEnabled();

    
    /// <summary>
    /// Called when a push notification is received
    /// Passes JSON data in string format
    /// </summary>
    /// <param name="data"></param>
    void PushNotificationEventReceived(string data);
    /// <summary>
    /// Reports to the push notification service that a notification was opened
    /// </summary>
    /// <param name="id">Unique notification ID</param>
    void ReportPushNotificationOpened(string id);

    void SetApplicationBadgeCount(int number);
    int GetApplicationBadgeCount();

    void ChangeBadgeCount(int howMany);

    }
