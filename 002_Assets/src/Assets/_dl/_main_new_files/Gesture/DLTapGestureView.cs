/*
 * Owns the single pooled sprite for a tap gesture, creating it lazily from the tap factory under
 * this object, and adds its presenter on first request. Because the component runs in edit mode,
 * Update keeps the sprite present in the editor once a factory is set.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DLTapGestureView : MBView, View, DLGestureView {
   
    private UIButton m_button;
    private PoolableSprite m_tapSprite;
    private SpritePool m_tapFactory;


    public override Presenter Presenter {
        get { 
            Presenter p = base.Presenter;
            if (p == null) {
                p = m_presenter = gameObject.AddComponent<DLTapGesturePresenter>();
            }
            return p;
        }
    }

    public DLGesturePresenter GesturePresenter {
        get { return Presenter as DLGesturePresenter; }
    }

    /// <summary>
    /// Ensures the sprite exists first; it stays null while no factory is set.
    /// </summary>
    public PackedSprite TapSprite {
        get { 
            InitGestureView();
            return m_tapSprite;
        }
    }
    
    public void SetTapFactory(SpritePool s) {
        m_tapFactory = s;
    }
    
    // force editor update
    private void Update() {
        InitGestureView();
    }

    public void InitGestureView() {
        if (m_tapSprite == null && m_tapFactory != null) {
            m_tapSprite = m_tapFactory.GetInstance();
            m_tapSprite.transform.parent = transform;
            m_tapSprite.transform.localPosition = Vector3.zero;
            m_tapSprite.transform.localScale = Vector3.one;
        }
    }
    
    /// <summary>
    /// Clearing the field lets a later InitGestureView fetch a fresh sprite.
    /// </summary>
    public void DeleteGestureView() {
        if (m_tapSprite != null) {
            m_tapSprite.Delete();
            m_tapSprite = null;
        }
    }
    
    Transform DLGestureView.transform { get { return transform; } }

}
