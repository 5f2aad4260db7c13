/*
 * Analytics contract, as a TicToc model, for starting sessions and tagging events, events with
 * attributes, and screens.
 */
using System.Collections.Generic;
using TicToc;
using UnityEngine;

public interface LocalyticsFacade : Model
{
    void StartSession();
    void TagEvent( string eventName );
    void TagEventWithAttributes( string eventName, Dictionary<string,string> parameters ) ;
    void TagScreen( string screenName );
}
