/*
 * Parses push notification text and reports which command it holds through five events, one for
 * each kind of command.
 */
using UnityEngine;

public interface PushNotificationParserService
{
    event System.EventHandler SongStoreCommandEvent;
    event System.EventHandler ItemStoreCommandEvent;
    event System.EventHandler ChallengesCommandEvent;
    event System.EventHandler TextOnlyCommandEvent;
    event System.EventHandler PurchaseRequestCommandEvent;

    void Parse(string textToParse);
}
