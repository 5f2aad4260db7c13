/*
 * Push listener contract: four callbacks share the signature of System.EventHandler, so they fit
 * the parser's song store, item store, challenges and text-only events, and two events ask for a
 * text-only popup or a full-model popup.
 */
using UnityEngine;

public interface PushNotificationsListenerService
{
    event System.EventHandler OpenPopupTextOnly;
    event System.EventHandler OpenPopupFullModel;

    void OnEnable();
    void OnDisable();
    
    void songStoreCommandEventCallback( object sender, System.EventArgs args );
    void itemStoreCommandEventCallback( object sender, System.EventArgs args );
    void challengesCommandEventCallback( object sender, System.EventArgs args );
    void textOnlyCommandEventCallback( object sender, System.EventArgs args );
    void ReceivePushNotificationForDisplay(PushNotificationDataModel thisModel);
    
    }
