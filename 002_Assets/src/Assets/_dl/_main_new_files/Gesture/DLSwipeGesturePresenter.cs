/*
 * Drives a swipe gesture's row of arrow sprites from its model. Go reads the arrows' local
 * positions into the model as swipe points, paints them the default color, puts the view's
 * collider on GestureLayer and sets the forward orientation. Each frame UpdateDisplay turns the
 * model's completion and direction into a color and scale for each arrow, while OnGestureInput
 * feeds drag deltas into the model and listens for the gesture's completion. Bind and Unbind pair
 * the GestureEnded subscription; m_baseColor, changed by results, is the color every arrow fades
 * toward away from the progress front.
 */
using UnityEngine;

public class DLSwipeGesturePresenter : MBGenericViewComponentPresenter<DLSwipeGestureModel, DLSwipeGestureView>, Presenter, DLGesturePresenter {
    /// <summary>
    /// Smallest arrow scale, used for arrows outside the lit range and when inactive;
    /// ARROW_SCALE_RANGE is the remaining 0.8 that adjustment scales away.
    /// </summary>
    private static Vector3 MIN_ARROW_SCALE = Vector3.one * 0.2f;
    
    private static Vector3 ARROW_SCALE_RANGE = Vector3.one - MIN_ARROW_SCALE;

    private enum DIRECTION : int {
        FORWARD = 0,
        REVERSE = 1
    };
    
    /// <summary>
    /// Defaults to FORWARD (0), so the UpdateDirection(FORWARD) call in Go leaves the arrows'
    /// authored rotation as it is.
    /// </summary>
    private DIRECTION m_curDirection;
    /// <summary>
    /// Filled lazily by BeatPctOff; DisplayAtPct reads BeatLenSecs from it only after UpdateDisplay
    /// has evaluated BeatPctOff as its argument.
    /// </summary>
    private DLGamePlayModel m_gamePlayModel;
    private Color m_baseColor;
    /// <summary>
    /// Gesture whose GestureComplete this presenter is subscribed to, kept so the handler can be
    /// removed on completion or Unbind.
    /// </summary>
    private DLGesture m_activeInputGesture = null;

    public int GestureLayer { get; set; }

    public DLGestureModel GestureModel {
        get { return Model; }
    }

    public override void Bind() {
        Model.GestureEnded += OnGestureEnded;
    }
    
    public override void Go() {
        // Reading Arrows builds the arrows and the swipe collider on first use, so SwipeCollider
        // below is only available after this.
        PackedSprite[] arrows = m_view.Arrows;
        Vector3[] pts = new Vector3[arrows.Length];
        for (int i = 0; i < pts.Length; i++) {
            pts[i] = arrows[i].transform.localPosition;
        }
        Model.SetEquidistantSwipePoints(pts);
        
        m_baseColor = DLFeedbackColors.DEFAULT;
        foreach (PackedSprite ps in arrows) {
            ps.SetColor(m_baseColor);
        }
        
        m_view.SwipeCollider.gameObject.layer = GestureLayer;
        
        UpdateDirection(DIRECTION.FORWARD);
    }

    void OnDrawGizmos() {
        if (Model != null && Model.IsAcceptingInput) {
            Gizmos.color = Color.cyan;
            Gizmos.DrawSphere(Model.EvalFrom, 0.3f);
            Gizmos.DrawCube(Model.EvalTo, Vector3.one * 0.3f);
            Gizmos.DrawLine(Model.EvalFrom, Model.EvalTo);
        }
    }
    
    /// <summary>
    /// Flips every arrow by 180 degrees about this transform's forward axis, relative to its
    /// current rotation, so a second flip for the same direction would undo it; the early return
    /// and m_curDirection guard against that.
    /// </summary>
    private void UpdateDirection(DIRECTION d) {
        // this is lame, but having issues with constructing rotations correctly.
        if (m_curDirection == d) {
            return;
        }
        
        Quaternion rev = Quaternion.AngleAxis(180.0f, transform.forward);
        foreach (PackedSprite arrow in m_view.Arrows) {
            arrow.transform.localRotation *= rev;
        }
        m_curDirection = d;
    }
    
    public override void Unbind() {
        Model.GestureEnded -= OnGestureEnded;
        UnbindActiveGesture();
    }

    /// <summary>
    /// Applies the input's drag delta to the model and subscribes to the gesture's completion so
    /// the model can be told when input ends; ignored once the model stops accepting input.
    /// </summary>
    public void OnGestureInput(DLGesture input) {
        if (Model.IsAcceptingInput) {
            Model.ApplySwipe(input.DeltaPos);
            
            m_activeInputGesture = input;
            m_activeInputGesture.GestureComplete += OnGestureInputComplete;   
        }
    }

    /// <summary>
    /// Picks the arrow whose world position has the smallest squared distance to the touch and
    /// starts its animation 0; chosen stays -1 and nothing plays when there are no arrows.
    /// </summary>
    private void ShowTouchFeedback(DLGesture input) {
        // arrow closest gets touch feedback
        Vector3 touch = input.CurrentPos;
        float dist = float.MaxValue;
        int chosen = -1;
        for (int i = 0; i < m_view.Arrows.Length; i++) {
            float dist2 = (touch - m_view.Arrows[i].transform.position).sqrMagnitude; 
            if (dist2 < dist) {
                dist = dist2;
                chosen = i;
            }
        }
        
        if (chosen >= 0) {
            m_view.Arrows[chosen].DoAnim(0);
        }
    }
    
    /// <summary>
    /// Tells the model input is done only while it still accepts input, then always detaches from
    /// the gesture.
    /// </summary>
    private void OnGestureInputComplete(object sender, DLGestureEventArgs args) {
        if (Model.IsAcceptingInput) {
            Model.InputComplete();
        }
        UnbindActiveGesture();
    }
    
    private void UnbindActiveGesture() {
        if (m_activeInputGesture != null) {
            m_activeInputGesture.GestureComplete -= OnGestureInputComplete;
            m_activeInputGesture = null;
        }
    }

    /// <summary>
    /// In reverse the completion is mirrored, e.g. 0.25 complete becomes 0.75, so the lit front
    /// starts at the high-index arrows and grows toward index 0 as progress rises. Outside the
    /// DURING window the arrows drop to the inactive look.
    /// </summary>
    public void UpdateDisplay() {
        float pct = Model.CurPctComplete;
        DIRECTION dir = DIRECTION.FORWARD;
        if (Model.IsInReverse) {
            pct = 1f - pct;
            dir = DIRECTION.REVERSE;
        }
        if (m_curDirection != dir) {
            UpdateDirection(dir);
        }
        if (Model.CurState == DLTimeWindow.State.DURING) { // reset to given display once not accepting input
            DisplayAtPct(pct, BeatPctOff);
        } else {
            DisplayInactive();
        }
    }
        

    /// <summary>
    /// Example with 8 arrows and pct 0.5: showArrows is 4 and firstFull 4. Arrow 2 gets adjustment
    /// |4-2|/4 = 0.5, so a color halfway between TAP_NOW and m_baseColor and scale 1-0.8*0.5 = 0.6;
    /// arrow 4 gets pure TAP_NOW at full scale. Forward scales arrows 0 to 4 and shrinks 5 to 7 to
    /// 0.2; reverse scales 4 to 7 instead.
    /// </summary>
    private void DisplayAtPct(float pct, float beatPctOff) {
        PackedSprite[] arrows = m_view.Arrows;
        // At zero completion the arrows are left as previously drawn.
        if (pct == 0 || arrows.Length == 0) {
            return;
        }

        int n = arrows.Length;
        float showArrows = pct * n;
        int firstFull = Mathf.FloorToInt(showArrows);

        if (Model.IsAcceptingInput) {
            DLResult result = Model.WorkingResult;
            if (result != null) {
                DLResultType resultType = result.ResultType;
                // A working result recolors the arrows at once if it is PERFECT or GOOD; any other
                // type only after more than two beats have passed since the gesture started.
                if ((resultType == DLResultType.PERFECT) || (resultType == DLResultType.GOOD) || (Model.TimeSinceStart > m_gamePlayModel.BeatLenSecs * 2)) {
                    SetBaseColor(DLGesturePresenterUtil.GestureColorFor(resultType));
                }
            }
        }
        for (int i = 0; i < n; i++) {
            PackedSprite ps = arrows[i];
            Color arrowColor = m_baseColor;
            float adjustment = Mathf.Clamp(Mathf.Abs(showArrows - i) / 4.0f, 0, 1);
            arrowColor = DLFeedbackColors.TAP_NOW * (1-adjustment) + m_baseColor * adjustment;
            ps.SetColor(arrowColor);
            if (((m_curDirection == DIRECTION.FORWARD) && (i <= firstFull)) ||
                ((m_curDirection == DIRECTION.REVERSE) && (i >= firstFull))) // backwards 
            {
                // A playing animation keeps control of the scale, so only its color is updated.
                if (!ps.IsAnimating()) {
                    ps.transform.localScale = Vector3.one - ARROW_SCALE_RANGE * adjustment;            
                }
            } else {
                ps.transform.localScale = MIN_ARROW_SCALE;            
            }
        }        
    }

    private void DisplayInactive() {
        foreach (PackedSprite ps in m_view.Arrows) {
            ps.SetColor(m_baseColor);
            ps.transform.localScale = MIN_ARROW_SCALE;
        }
    }

    public void SetDefaultColor() {
        SetBaseColor(DLFeedbackColors.DEFAULT);
    }
    
    public void SetBaseColor(Color c) {
        m_baseColor = c;
    }
    
    /// EVENTHANDLING

    private void OnGestureEnded(object sender, System.EventArgs args) {
        if (Model.IsScoring) {
            DLResult r = Model.Result;
            if (r != null) {
                SetBaseColor(DLGesturePresenterUtil.GestureColorFor(r.ResultType));
            }
        }
    }
    
    
    /// <summary>
    /// Converts a screen point to world space through the given camera and flattens it onto z = 0.
    /// </summary>
    private Vector3 StoW(Camera c, Vector3 s)
    {
        Vector3 pt = c.ScreenToWorldPoint(s);
        pt.z = 0;
        return pt;
    }
    
    /// <summary>
    /// Resolves the gameplay model from the service locator on first use and caches it; returns 0
    /// while neither is available.
    /// </summary>
    private float BeatPctOff {
        get { 
            if (m_gamePlayModel == null && ServiceLocator.Get != null) {
                m_gamePlayModel = ServiceLocator.Get.GetService<DLGamePlayModel>();
            }
            return m_gamePlayModel != null ? m_gamePlayModel.BeatPctOff : 0;
        }
    }
    /// <summary>
    /// Explicit interface member exposing this component's transform through DLGesturePresenter.
    /// </summary>
    Transform DLGesturePresenter.transform { get { return transform; } }
}
