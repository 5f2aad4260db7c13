public delegate void NotificationTypeListener(Notification n);
