/*
 * Builds and owns a swipe gesture's visuals: a chain of control-point transforms is sampled as a
 * Catmull-Rom curve, arrow sprites from a SpritePool are placed along it at m_arrowSpacing and
 * turned to face along the curve, and their meshes are merged into one MeshCollider for touch
 * hits. Arrows and InitGestureView both funnel into InitArrows, which fills in a default two-point
 * spline, lays out the arrows, stores a hash of the control points and rebuilds the collider, in
 * that order. m_arrowFactory must be set before arrows are built. The edit-mode helpers repair the
 * control-point array and rebuild arrows in the editor.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class DLSwipeGestureView : MBView, View, DLGestureView {
    // editor exposed values
    public Transform[] m_swipeSpline;
    public float m_arrowSpacing = 0.225f; // manual arrow spacing. designer must make sure arrows look right
    public bool m_editorDisplayArrows; // editor updates child transforms based on arrows

    /// <summary>
    /// Hash of the control points at the last InitArrows; CurveChanged compares against it.
    /// </summary>
    private int m_controlPointHash = 0;
    private GameObject m_arrowsParent;
    private GameObject m_colliderObj;
    private PoolableSprite[] m_arrows = null;
    public SpritePool m_arrowFactory;
    
    
    /// <summary>
    /// Adds a DLSwipeGesturePresenter to this object the first time none is found and stores it as
    /// the base presenter.
    /// </summary>
    public override Presenter Presenter {
        get { 
            Presenter p = base.Presenter;
            if (p == null) {
                p = m_presenter = gameObject.AddComponent<DLSwipeGesturePresenter>();
            }
            return p;
        }
    }

    /// <summary>
    /// Zeroes the view's local position and adds the old offset to each control point's local
    /// position.
    /// </summary>
    public void TranslateToOrigin() {
        Vector3 lp = transform.localPosition;
        transform.localPosition = Vector3.zero;
        if (m_swipeSpline != null) {
            foreach (Transform t in m_swipeSpline) {
                t.localPosition += lp;

            }
        }
    }

    public DLGesturePresenter GesturePresenter {
        get { return Presenter as DLGesturePresenter; }
    }

    public void SetArrowFactory(SpritePool s) {
        m_arrowFactory = s;
    }

    public float ArrowSpacing {
        get { return m_arrowSpacing; }
        set { m_arrowSpacing = value; }
    }
    
    /// <summary>
    /// m_colliderObj is created by InitArrows, so this needs Arrows or InitGestureView to have run
    /// first.
    /// </summary>
    public Collider SwipeCollider {
        get { return m_colliderObj.collider; }
    }
    
    public Transform[] SwipeSpine {
        get { return m_swipeSpline; }
        set { m_swipeSpline = value; }
    }
    
    public float ArrowHeight {
        get { return m_arrowFactory.SpriteHeight; }
    }
    
    public float ArrowWidth {
        get { return m_arrowFactory.SpriteWidth; }
    }
    
    /// <summary>
    /// Builds the arrows on first access without forcing a rebuild.
    /// </summary>
    public PoolableSprite[] Arrows {
        get {
            if (m_arrows == null) {
                InitArrows(false);
            }
            return m_arrows;
        }
    }

    /// <summary>
    /// Takes a pooled sprite and resets it under the shared "arrows" parent; the caller then sets
    /// its position and rotation.
    /// </summary>
    private PoolableSprite AddArrow() {
        PoolableSprite p = m_arrowFactory.GetInstance();
        p.transform.parent = ArrowsParent.transform;
        p.transform.localPosition = Vector3.zero;
        p.transform.localRotation = Quaternion.identity;
        p.transform.localScale = Vector3.one;
        return p;
    }
    
    /// <summary>
    /// Merges every arrow's shared mesh into one mesh in this view's local space: each arrow's
    /// local-to-world matrix is followed by this view's world-to-local matrix, and CombineMeshes is
    /// told to merge submeshes and apply those matrices. The collider object sits at local zero
    /// under this view so the merged coordinates line up.
    /// </summary>
    private void CreateSwipeCollider(PackedSprite[] arrows) {
        Mesh combinedMesh = new Mesh();
        CombineInstance[] ci = new CombineInstance[arrows.Length];
        for (int i = 0; i < arrows.Length; i++) {
            ci[i].mesh = arrows[i].GetComponent<MeshFilter>().sharedMesh;
            ci[i].transform = transform.worldToLocalMatrix * arrows[i].transform.localToWorldMatrix;
        }
        combinedMesh.CombineMeshes(ci, true, true);
        
        // The previous collider's mesh and object are destroyed before a new one replaces the
        // reference.
        if (m_colliderObj != null) {
            Destroy(m_colliderObj.GetComponent<MeshCollider>().sharedMesh);
            Destroy(m_colliderObj);
        }
        GameObject cobj = new GameObject();
        cobj.transform.parent = transform;
        cobj.transform.localPosition = Vector3.zero;
        cobj.name = name + "-collider";
        m_colliderObj = cobj;
        MeshCollider c = cobj.AddComponent<MeshCollider>();
        c.sharedMesh = combinedMesh;
    } 
    
    /// <summary>
    /// True when no arrows exist yet or when the control points hash differently than at the last
    /// build.
    /// </summary>
    private bool CurveChanged() {
        if (m_arrows == null) {
            return true;
        }
        int h = HashControlPoints();
        return m_controlPointHash != h;
    }
    
    /// Interpolation logic
    
    private int CalcMinSplineSlices() {
        // Finds the longest straight gap between consecutive control points in world space; e.g. a
        // longest gap of 1.0 with spacing 0.225 gives ceil(1.0 / 0.225 * 2) = ceil(8.89) = 9
        // slices. With fewer than two points or all points coinciding it returns 1.
        float longestEdge = 0;
        for (int i = 1; i < m_swipeSpline.Length; ++i) {
            float segLen = Mathf.Abs((m_swipeSpline[i].position - m_swipeSpline[i - 1].position).magnitude);
            if (segLen > longestEdge) {
                longestEdge = segLen;
            }
        }
        if (longestEdge == 0) {
            return 1;
        }
        return Mathf.CeilToInt(longestEdge / m_arrowSpacing * 2);
    }

    public class ArrowTrans {
        public Vector3 pos;
        public Quaternion rot;
        public ArrowTrans(Vector3 p) {
            pos = p;
        }
    }

    /// <summary>
    /// Walks the sampled curve and drops an arrow every m_arrowSpacing of travel, then gives each
    /// arrow a rotation facing along the curve.
    /// </summary>
    private List<ArrowTrans> SetupArrowTransforms() {
        List<ArrowTrans> arrowsToBeSpawned = new List<ArrowTrans>();
        
        // prep the interplotation points
        int splineSamples = CalcMinSplineSlices();
        List<Vector3> mainPoints = new List<Vector3>();
        foreach (Transform t in m_swipeSpline) {
            // Local positions are sampled here, while CalcMinSplineSlices measured world
            // positions.
            mainPoints.Add(t.localPosition);
        }
        List<Vector3> pointsToInterp = new List<Vector3>(Interpolate.NewCatmullRom(mainPoints.ToArray(), splineSamples, false));
        
        // use interplotation points to match up arrows
        Vector3? lastPosOrNull = null;
        // Distance still to travel before the next arrow; it carries over across samples that are
        // too close together.
        float arrowSpacingForNextArrow = m_arrowSpacing;
        foreach (Vector3 v in pointsToInterp) {
            if (lastPosOrNull != null) {
                Vector3 lastPos = (Vector3) lastPosOrNull;
                Vector3 diff = v - lastPos;
                Vector3 diffN = diff.normalized;
                float firstPointSign = diffN.magnitude;
                float segLen = Mathf.Abs(diff.magnitude);
                // Trace with spacing 0.225 and samples 0.1 then 0.2 apart: the first gap leaves
                // 0.125 to go; the second gap of 0.2 is long enough, so an arrow lands 0.125 into
                // it, the distance resets to 0.225 and the remaining 0.075 is too short for
                // another. The next gap is then measured from that arrow rather than from the
                // sample.
                if (arrowSpacingForNextArrow <= segLen) {
                    while (arrowSpacingForNextArrow <= segLen) {
                        lastPos = lastPos + diffN * arrowSpacingForNextArrow;
                        lastPosOrNull = lastPos;
                        arrowsToBeSpawned.Add(new ArrowTrans(lastPos));
                        arrowSpacingForNextArrow = m_arrowSpacing;
                        diff = v - lastPos;
                        float newSign = diff.magnitude;
                        if ((firstPointSign > 0 && newSign < 0) || // cross over from backwards to forwards - overshot
                            (firstPointSign < 0 && newSign > 0)) { // cross over from forwards to backwards - overshot
                            break; //put it next segment
                        }
                        segLen = Mathf.Abs(newSign);
                    }
                } else {
                    // The gap is shorter than the distance to go, so it is used up and the walk
                    // moves on from this sample.
                    arrowSpacingForNextArrow -= segLen;
                    lastPosOrNull = v;
                }
            } else {
                // The first sample always gets an arrow.
                arrowsToBeSpawned.Add(new ArrowTrans(v));
                lastPosOrNull = v;
            }
        }
        Vector3 xAxis = this.transform.forward;
        Vector3 yAxis = this.transform.up;
        // Each arrow faces along the line from the previous arrow to the next; the first and last
        // use themselves in place of the missing neighbour.
        for (int i = 0; i < arrowsToBeSpawned.Count; i++) {

            
            ArrowTrans prev = i == 0 ? arrowsToBeSpawned[i] : arrowsToBeSpawned[i - 1];
            ArrowTrans next = i == arrowsToBeSpawned.Count - 1 ? arrowsToBeSpawned[i] : arrowsToBeSpawned[i + 1]; // last arrow points AWAY by default, then special case
            Vector3 p = (next.pos - prev.pos).normalized;
            // Vector3.Angle only gives 0 to 180 degrees, so the sign of the cross product checked
            // against the up axis picks the side, and on the other side the angle becomes 360
            // minus it; the result is applied about Vector3.back.
            float angle = Vector3.Angle(yAxis, p);
            if (Vector3.Dot(Vector3.Cross(xAxis, p), yAxis) < 0) {
                angle = 360.0f - angle;
            }
            arrowsToBeSpawned[i].rot = Quaternion.AngleAxis(angle, Vector3.back);
        }
        
        return arrowsToBeSpawned;
    }

    public void InitGestureView() {
        InitArrows(false);
    }
    
    public void DeleteGestureView() {
        PoolableSprite[] arrows = m_arrows; // delete is called twice, setting to null prevents crash
        m_arrows = null;
        if (arrows != null) {
            foreach (PoolableSprite ps in arrows) {
                if (ps != null) {
                    ps.Delete();
                }
            }
        }
    }

	/// <summary>
	/// Rebuilds only when there are no arrows yet or force is set. The control-point hash is stored
	/// after layout, and the collider is built last because it reads the placed arrows' transforms.
	/// </summary>
	public void InitArrows(bool force) {
        if (m_arrows == null || force) { //rendering arrows (create/refactor)
            SetSwipeSplineToDefaultIfNone();
         
            List<PoolableSprite> arrows = new List<PoolableSprite>();
            List<ArrowTrans> arrowsToBeSpawned = SetupArrowTransforms();
            for (int i = 0; i < arrowsToBeSpawned.Count; i++) {
                ArrowTrans at = arrowsToBeSpawned[i];
                PoolableSprite ps = AddArrow();
                ps.transform.localPosition = at.pos;
                ps.transform.localRotation = at.rot;
                ps.name = "arrow-" + (i + 1);
                arrows.Add(ps);
            }
            
            m_arrows = arrows.ToArray();
            m_controlPointHash = HashControlPoints();
            
            CreateSwipeCollider(m_arrows);
        }
    }
    
    /// <summary>
    /// With no spline assigned, creates two child points at local (0,1,0) and (0,-1,0): the new
    /// objects start with identity world rotation, so each one's up is world up.
    /// </summary>
    private void SetSwipeSplineToDefaultIfNone() {
 	    if (m_swipeSpline == null) {
            Transform p1 = new GameObject(name + "-p1").transform;
            Transform p2 = new GameObject(name + "-p2").transform;
            p1.parent = this.transform;
            p2.parent = this.transform;
            p1.localPosition = p1.up;
            p2.localPosition = p2.up * -1;
            m_swipeSpline = new Transform[] { p1, p2 };
        }
    }
    
    /// <summary>
    /// Adds a term derived from each non-null control point's world-position hash to a running sum;
    /// with no spline the hash is 0.
    /// </summary>
    private int HashControlPoints() {
        int h = 0;
        if (m_swipeSpline != null) {
            for (int i = 0; i < m_swipeSpline.Length; i++) {
                if (m_swipeSpline[i] != null) {
                    h += 31 * m_swipeSpline[i].position.GetHashCode() << 5;
                }
            }
        }
        return h;
    }
    
    /// <summary>
    /// Creates the "arrows" container under this view at local zero and unit scale on first use.
    /// </summary>
    private GameObject ArrowsParent {
        get {
            if (m_arrowsParent == null) {
                m_arrowsParent = new GameObject();
                m_arrowsParent.transform.parent = transform;
                m_arrowsParent.transform.localPosition = Vector3.zero;
                m_arrowsParent.transform.localScale = Vector3.one;
                m_arrowsParent.name = "arrows";
            }
            return m_arrowsParent;
        }
    }
    
    /// Edit Mode Only
    
    private void EditorHandleNewControlPoints() {
        m_colliderObj = null;
        m_arrows = null;
        m_arrowsParent = null; // delete the arrows
        int kidsCnt = transform.GetChildCount();
        for (int i = kidsCnt - 1; i >= 0; i--) {
            Transform t = transform.GetChild(i);
            foreach (Transform p in m_swipeSpline) {
                if (t == p) {
                    t = null;
                    break;
                }
            }
            if (t != null) {
                DestroyImmediate(t.gameObject);
            }
        }
        
        // After the repair, CurveChanged is true because m_arrows was just cleared, so whether
        // arrows are rebuilt rests on m_editorDisplayArrows.
        SetupNewControlPoints();
        
        if (m_editorDisplayArrows && CurveChanged()) {
            InitArrows(true);
        }
    }
    
    /// <summary>
    /// Fills null slots with new points, replaces any slot that holds the same transform as an
    /// earlier slot, then names the points P0, P1 and so on in order.
    /// </summary>
    private void SetupNewControlPoints() {
        if (m_swipeSpline == null) {
            return;
        }
        
        for (int i = 0; i < m_swipeSpline.Length; i++) {
            if (m_swipeSpline[i] == null) {
                NewControlPointAt(i);
            }
        }
        if (m_swipeSpline.Length > 1) {
            // Detect n^2 poitns being assigned to the spline just because a new index was created
            // So if P1 = P2, and the user then munches P2, then the spline will end up double assigned with the new P3/new P2
            // This fixes the spline error, to avoid having to recreate the spine in the editor.
            for (int i = 1; i < m_swipeSpline.Length; i++) {
                for (int j = 0; j < i; j++) {
                    if (m_swipeSpline[i] == m_swipeSpline[j]) {
                        NewControlPointAt(i);
                        break;
                    }
                }
            }
        }
        
        for (int i = 0; i < m_swipeSpline.Length; i++) {
            m_swipeSpline[i].name = "P" + i;
        }
    }
    
    /// <summary>
    /// Creates a child point for slot ix. If a later point exists, prevPos plus (next minus
    /// prevPos) places it on that point's local position; otherwise it goes one unit up from the
    /// previous point, or to local (0,1,0) at slot 0.
    /// </summary>
    private void NewControlPointAt(int ix) {
        GameObject newControlPoint = new GameObject();
        newControlPoint.transform.parent = transform;
        Vector3 prevPos = Vector3.zero;
        Vector3 newOffset = Vector3.up;
        if (ix > 0 && m_swipeSpline[ix - 1] != null) {
            prevPos = m_swipeSpline[ix - 1].localPosition;
        }
        if (m_swipeSpline.Length > (ix+1) && m_swipeSpline[ix+1] != null) {
            newOffset = m_swipeSpline[ix+1].localPosition - prevPos;
        }
        newControlPoint.transform.localPosition = prevPos + newOffset;
        m_swipeSpline[ix] = newControlPoint.transform;
    }
 
    /// <summary>
    /// Explicit interface member exposing the transform through DLGestureView.
    /// </summary>
    Transform DLGestureView.transform { get { return transform; } }

}
