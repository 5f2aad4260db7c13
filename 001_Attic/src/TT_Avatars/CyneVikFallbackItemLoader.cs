/*
 * Tries several item loaders in order, running each as a nested coroutine on the given
 * MonoBehaviour. It stops at the first one that ends without error and with a non-null Item, and
 * adopts that Item. If none succeeds, or the list is empty, IsError is set and Item stays null.
 */
using System.Collections;
using UnityEngine;

public class CyneVikFallbackItemLoader : CyneVikItemLoader {

    private CyneVikItemLoader[] m_loaders;

    private MonoBehaviour m_coroutineMgr;

    public CyneVikFallbackItemLoader(MonoBehaviour coroutineMgr, params CyneVikItemLoader[] loaders) {
        this.m_coroutineMgr = coroutineMgr;
        this.m_loaders = loaders;
    }

    public IEnumerator LoadItem() {

        foreach(CyneVikItemLoader loader in m_loaders) {

            // The outer coroutine waits here until the inner loader's coroutine has fully
            // finished.
            yield return m_coroutineMgr.StartCoroutine(loader.LoadItem());

            if(!loader.IsError && loader.Item != null) {

                Item = loader.Item;

                yield break; // Successfully Loaded
            }

        }

        // If we reached this point all items failed to load...
        IsError = true;

    }

    // ///////////////////////////////////////////////////////////////
    // Public API

    public bool IsError { get; set; }

    public CyneVikItem Item { get; set; }

}
