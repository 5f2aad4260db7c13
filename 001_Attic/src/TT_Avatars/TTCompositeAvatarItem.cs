/*
 * Wraps an item asset as a wearable avatar item. The constructor copies the asset's main texture,
 * type, components and hidden-part ids. WearOn applies them to a body part, and DestroyItem tears
 * the components down and tells the asset to unload.
 */
using UnityEngine;

public class TTCompositeAvatarItem : CyneVikItem {

    private int m_itemId;

    private Texture2D m_itemMainTexture;

    private CyneVikItemType m_itemType;

    private CyneVikItemComponent[] m_itemComponents;

    private CyneVikPartId[] m_hidesparts;

    private CyneVikItemAsset m_itemAsset;

    public TTCompositeAvatarItem(int itemId, CyneVikItemAsset itemAsset) {
        this.m_itemId = itemId;

        this.m_itemAsset = itemAsset;

        // With a null asset every copied field stays null, so WearOn changes nothing.
        if(m_itemAsset != null) {

            this.m_itemMainTexture = itemAsset.ItemMainTexture;
    
            this.m_itemType = itemAsset.ItemType;
    
            this.m_itemComponents = itemAsset.ItemComponents;
    
            this.m_hidesparts = itemAsset.HidesParts;
        }
    }

    public Texture2D ItemMainTexture {
        get { return m_itemMainTexture; }
    }

    public int ItemId {
        get { return m_itemId; }
    }

    public CyneVikItemType ItemType {
        get { return m_itemType; }
    }

    public void DestroyItem() {

        m_itemMainTexture = null;
        
        // The field is cleared before the components are destroyed, so a later WearOn attaches
        // nothing.
        CyneVikItemComponent[] itemComponents = m_itemComponents;
        m_itemComponents = null;

        if(itemComponents != null) {
            foreach(CyneVikItemComponent itemComponent in itemComponents) {
                itemComponent.DestroyItemComponent();
            }
        }

        // Cleanup of the underlying storage is left to the asset itself; for the bundle-backed
        // asset this unloads the asset bundle.
        m_itemAsset.DestroyAndUnload();
    }

    /// <summary>
    /// Applies the texture first, then attaches the components, then hides each part listed in the
    /// asset that the body can find; ids the body cannot resolve are skipped.
    /// </summary>
    public void WearOn(CyneVikPart part, CyneVikBody body, CyneVikBones bones) {

        // Apply main texture:
        if(ItemMainTexture != null) {
            part.ApplyTexture(ItemMainTexture);
        }

        // Attach item components:
        if(m_itemComponents != null) {
            foreach(CyneVikItemComponent itemComponent in m_itemComponents) {
                part.AttachItemComponent(itemComponent, body, bones);
            }
        }

        // Hide parts:
        if(m_hidesparts != null) {
            foreach(CyneVikPartId partHidden in m_hidesparts) {
                CyneVikPart hiddenPart = body.GetPart(partHidden);

                if(hiddenPart != null) {
                    hiddenPart.Hide(true);
                }
            }
        }
    }
}
