/*
 * Downloads an asset bundle from a URL, or from a local file turned into a URL, inside a coroutine
 * and wraps it as an avatar item. Callers run LoadItem as a coroutine, then read IsError and Item.
 * On success Item is a TTCompositeAvatarItem built on the nested AssetBundleItemAsset. That asset
 * forwards its item data to the CyneVikItemAsset component on the bundle's main GameObject and
 * keeps the bundle loaded until DestroyAndUnload is called.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class CyneVikAssetBundleItemLoader : CyneVikItemLoader {

    public CyneVikAssetBundleItemLoader(int itemId, string url) {
        this.ItemId = itemId;
        this.Url = url;
    }

    public CyneVikAssetBundleItemLoader(int itemId, FileInfo itemAssetBundleFile) : this(itemId, CyneVikUtils.FileToUrl(itemAssetBundleFile)){}

    public virtual IEnumerator LoadItem() {

        // The request is kept in the protected www property, so subclasses can read the response
        // after LoadItem finishes.
        www = new WWW(Url);

        // Yielding the WWW suspends the coroutine until the download completes or fails.
        yield return www;

        // On a transport error Item stays null and IsError is set, so callers must check IsError
        // rather than assume Item is set.
        if(www.error != null) {

            Debug.LogWarning("[" + Time.time + "] " + GetType() + "::LoadItem error loading item: error=" + www.error + ", url='" + www.url + "'");

            IsError = true;

            yield break; // Bail
        }

        AssetBundle bundle = null;

        try {

            // Any exception from here on, including one thrown when the main asset is not a
            // GameObject with a CyneVikItemAsset component, lands in the catch below.
            bundle = www.assetBundle;

            if(bundle != null) {

                // Create the item
                Item = new TTCompositeAvatarItem(ItemId, new AssetBundleItemAsset(ItemId, bundle));

            } else {
                IsError = true;

                Debug.LogWarning("[" + Time.time + "] " + GetType() + "::LoadItem unable to extract asset bundle from response: url='" + www.url + "'");
            }

        } catch(Exception e) {

            IsError = true;
            
            Debug.LogError("[" + Time.time + "] " + GetType() + "::LoadItem - Error loading asset id=" + ItemId + ", url=" + www.url + ", error=" + e.Message);

            // If the bundle was extracted but wrapping it failed, unloading it here releases it,
            // because no item will own it.
            if(bundle != null) {
                bundle.Unload(true);
            }
        }
    }

    // ///////////////////////////////////////////////////////////////
    // Public API

    public bool IsError { get; protected set; }

    public CyneVikItem Item { get; protected set; }

    public int ItemId { get; protected set; }

    public string Url { get; protected set; }

    // ///////////////////////////////////////////////////////////////
    // Internals

    protected WWW www { get; set; }

    // ///////////////////////////////////////////////////////////////
    // Nested Classes

    internal class AssetBundleItemAsset : CyneVikItemAsset {

        private int m_itemId;

        private AssetBundle m_assetBundle;

        private CyneVikItemAsset m_itemAsset;

        public AssetBundleItemAsset(int itemId, AssetBundle assetBundle) {
            this.m_itemId = itemId;
            // The main asset must be a GameObject; the item data comes from its CyneVikItemAsset
            // component.
            this.m_itemAsset = (assetBundle.mainAsset as GameObject).GetComponent(typeof(CyneVikItemAsset)) as CyneVikItemAsset;
            this.m_assetBundle = assetBundle;
        }

        public Texture2D ItemMainTexture {
            get { return m_itemAsset.ItemMainTexture; }
        }

        public CyneVikItemType ItemType {
            get { return m_itemAsset.ItemType; }
        }

        public CyneVikItemComponent[] ItemComponents {
            get { return m_itemAsset.ItemComponents; }
        }

        public CyneVikPartId[] HidesParts {
            get { return m_itemAsset.HidesParts; }
        }

        public void DestroyAndUnload() {

            // Capture and clear reference
            AssetBundle assetBundle = m_assetBundle;
            // Clearing the field before unloading makes a second call do nothing.
            m_assetBundle = null;

            if(assetBundle != null) {
                assetBundle.Unload(true);
            }
        }
    }

}
