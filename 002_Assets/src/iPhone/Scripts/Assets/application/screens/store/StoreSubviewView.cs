/*
 * View base for store subviews, exposing the list view that the presenters drive.
 */
using UnityEngine;
using NorleRel;

public class StoreSubviewView : MBView
{
    public ListView m_listView = null;

    public ListView ListView { get { return m_listView; } }
}
