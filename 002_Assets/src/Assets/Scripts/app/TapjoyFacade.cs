/*
 * Offer service model: Init, featured app, offers, action completion, and an event when the view
 * closes.
 */
using System;
using UnityEngine;

public interface TapjoyFacade : TicToc.Model
{
    event EventHandler TapJoyViewClosed;
    void Init();
    void ShowFeaturedApp();
    void ShowOffers();
    void ActionComplete(string actionId);
}
