/*
 * Loads an item prefab from Resources at the path base plus "/" plus item id, and wraps its
 * CyneVikItemAsset component in a TTCompositeAvatarItem. LoadItem is a coroutine, but it never
 * yields a value, so all its work runs in the first step. Failures are reported only through
 * IsError, and Item stays null in that case.
 */
using System;
using System.Collections;
using UnityEngine;

public class TTResourceAvatarItemLoader : CyneVikItemLoader {

    // ///////////////////////////////////////////////////////////////
    // Internals
    // ///////////////////////////////////////////////////////////////

    private string m_itemResourceBasePath;

    private int m_itemId;

    private bool m_error;

    private CyneVikItem m_item;

    // ///////////////////////////////////////////////////////////////
    // Constructors
    // ///////////////////////////////////////////////////////////////

    public TTResourceAvatarItemLoader(string itemResourceBasePath, int itemId) {
        this.m_itemResourceBasePath = itemResourceBasePath;
        this.m_itemId = itemId;
    }

    // ///////////////////////////////////////////////////////////////
    // Public API
    // ///////////////////////////////////////////////////////////////

    public IEnumerator LoadItem() {

        // For example, base path "Avatars" and item id 42 give "Avatars/42".
        string path = m_itemResourceBasePath + "/" + m_itemId;

        GameObject go = Resources.Load(path, typeof(GameObject)) as GameObject;

        if(go == null) {
            Debug.LogWarning("[" + Time.time + "] " + GetType() + "::LoadItem unable to load item " + m_itemId + ", from path '" + path + "'");
            m_error = true;
            yield break; // Error
        }

        // Exceptions while wrapping the prefab are caught, so a bad prefab sets IsError instead of
        // ending the coroutine with an exception.
        try {

            // Create the item from loaded content
            m_item = new TTCompositeAvatarItem(m_itemId, new CyneVikResourceItemAsset(go.GetComponent(typeof(CyneVikItemAsset)) as CyneVikItemAsset));

        } catch(Exception e) {

            m_error = true;

            Debug.LogError("[" + Time.time + "] " + GetType() + "::LoadItem - Error loading asset id=" + m_itemId + ", path=" + path + ", error=" + e.Message);
        }
    }

    /// <summary>
    /// Reads false until a load fails, so it is only meaningful after LoadItem has run.
    /// </summary>
    public bool IsError {
        get { return m_error; }
    }

    public CyneVikItem Item {
        get { return m_item; }
    }
}
