/*
 * Routes touch gestures from an input area to gesture presenters. Each started gesture gets an
 * update handler, which is removed when the gesture completes. On each update it raycasts the
 * gesture layer, and when something is hit it draws a debug line back along the last movement. It
 * then forwards the gesture to the presenter on each hit's parent, or on the hit itself when the
 * parent has none.
 */
using System;
using UnityEngine;

public class DLTestInputArea : MonoBehaviour{
	public DLEZGestureInputArea m_inputArea;
	
	// Use this for initialization
	void Start () {
		m_inputArea.GestureStarted += new DLGestureEventHandler(OnGestureStarted);
		m_inputArea.GestureCompleted += new DLGestureEventHandler(OnGestureCompleted);
	}
	
	void OnGestureStarted(object sender, DLGestureEventArgs args){
		args.Gesture.GestureUpdated += new DLGestureEventHandler(OnGestureUpdated);
	}
	
	void OnGestureCompleted(object sender, DLGestureEventArgs args){
		// A new delegate for the same method and target compares equal, so this removes the
		// handler added when the gesture started.
		args.Gesture.GestureUpdated -= new DLGestureEventHandler(OnGestureUpdated);
	}
	
	void OnGestureUpdated(object sender, DLGestureEventArgs args){
		RaycastHit[] hits = args.Gesture.RaycastAll(1 << DLGamePlayView.GESTURE_LAYER);
		if(hits == null || hits.Length == 0){
			return;
		}
		
		Debug.DrawLine(args.Gesture.CurrentPos, args.Gesture.CurrentPos - args.Gesture.DeltaPos);
		
		foreach(RaycastHit hit in hits){
			DLGesturePresenter g = GestureFor(hit);
			if(g != null){
				g.OnGestureInput(args.Gesture);
			}
		}
	}
	
	private DLGesturePresenter GestureFor(RaycastHit hit){
		Type gType = typeof(DLGesturePresenter);
		DLGesturePresenter g = null;
		if(hit.transform.parent != null){
			g = hit.transform.parent.GetComponent(gType) as DLGesturePresenter;
		}
		
		if(g == null){
		    g = hit.transform.GetComponent(gType) as DLGesturePresenter;
		}
		
		return g;
	}
}
