/*
 * Presents a tap gesture as one sprite that brightens toward TAP_NOW and grows as the window nears
 * its midpoint, then fades back after it. Go creates a box collider on GestureLayer sized to the
 * sprite, so GestureLayer must be set before Go. Input goes to the model's TappedNow, whose
 * TapEnded event recolors the sprite by result before the tap animation starts.
 */
using UnityEngine;

public class DLTapGesturePresenter : MBGenericViewComponentPresenter<DLTapGestureModel, DLTapGestureView>, Presenter, DLGesturePresenter {
    private static Vector3 MIN_SCALE = Vector3.one * 0.5f;
    
    private static Vector3 SCALE_RANGE = Vector3.one - MIN_SCALE;

    private UnityEngine.Collider m_collider;
    private DLGamePlayModel m_gamePlayModel;
    private Color m_baseColor = DLFeedbackColors.DEFAULT;
   
    public int GestureLayer { get; set; }

    public DLGestureModel GestureModel {
        get { return Model; }
    }

    public override void Bind() {
        Model.TapEnded += OnTapEnded;
    }
    
    public override void Go() {
        UpdateCollider();
        SetDefaultColor();
    }
    
    public override void Unbind() {
        Model.TapEnded -= OnTapEnded;
    }


    public void UpdateDisplay() {
        DisplayAtPct(Model.CurPctComplete, BeatPctOff);
    }
    
    private void OnTapEnded(object sender, System.EventArgs args) {
        if (Model.IsScoring) {
            DLResult r = Model.Result;
            if (r != null) {
                SetBaseColor(DLGesturePresenterUtil.GestureColorFor(r.ResultType));
            }
        }
    }
    
    public void OnGestureInput(DLGesture gesture) {
        if (Model.IsAcceptingInput) {
            Model.TappedNow();
            
            m_view.TapSprite.PlayAnim(0);
        }
    }

    public void DisplayAtPct(float pct, float beatPctOff) {
        // Adjustment is 0 at the window's midpoint and 1 at either end: pct 0.5 gives full TAP_NOW
        // at scale 1, pct 0.25 gives 0.5, a half blend at scale 0.75, and pct 0 or 1 gives the
        // base color at scale 0.5.
        float adjustment = Mathf.Abs(0.50f - Mathf.Clamp(pct, 0, 1)) * 2;
        Color tapColor = DLFeedbackColors.TAP_NOW * (1-adjustment) + m_baseColor * adjustment;
        m_view.TapSprite.SetColor(tapColor);
        // A playing animation keeps control of the scale.
        if (!m_view.TapSprite.IsAnimating()) {
            m_view.TapSprite.transform.localScale = Vector3.one - SCALE_RANGE * adjustment;            
        }
    }
    
    public void SetDefaultColor() {
        m_baseColor = DLFeedbackColors.DEFAULT;
    }
    
    public void SetBaseColor(Color c) {
        m_baseColor = c;
    }
    
    /// <summary>
    /// Fetches the gameplay model from the service locator on first read and caches it.
    /// </summary>
    private float BeatPctOff {
        get { 
            if (m_gamePlayModel == null) {
                m_gamePlayModel = ServiceLocator.Get.GetService<DLGamePlayModel>();
            }
            return m_gamePlayModel.BeatPctOff;
        }
    }

    /// <summary>
    /// Created once; its size comes from the sprite's width and height at that moment and its layer
    /// from GestureLayer.
    /// </summary>
    private void UpdateCollider() {
        if (m_collider == null) {
            GameObject cobj = new GameObject();
            cobj.transform.parent = transform;
            cobj.transform.localPosition = Vector3.zero;
            cobj.transform.localScale = Vector3.one;
            cobj.name = name + "-collider";
            cobj.layer = GestureLayer;
            BoxCollider c = cobj.AddComponent<BoxCollider>();
            c.size = new Vector3(m_view.TapSprite.width, m_view.TapSprite.height, 1);
            m_collider = c;
        }
    }

    Transform DLGesturePresenter.transform { get { return transform; } }

}
