/*
 * Exercises a swipe presenter live. After m_timeOff seconds it builds a model and binds this
 * object's DLSwipeGesturePresenter, and from then on Update advances the model to Time.time and
 * redraws. A new 0.4 s window opens every 0.8 s, flipping direction each time, and each result's
 * AdjustedPctOff is shown on the label.
 */
using System.Collections;
using UnityEngine;

public class DLTestSwipeGesturePresenter : MonoBehaviour {
	public float m_timeOff;
	public LLLabelPlacement m_resultLabel;
	private int m_count = 0;
	
	private DLDefaultSwipeGestureModel m_model;
	private DLSwipeGesturePresenter m_presenter;
	// Use this for initialization
	void Start () {
		StartCoroutine(RunTest());
	}
	
	IEnumerator RunTest() {
		yield return new WaitForSeconds(m_timeOff);
		
		float glen = 0.4f;
		
		m_model = new DLDefaultSwipeGestureModel(0);
		m_model.SetGestureWindow(Time.time + glen + (glen / 2), glen, 0, true);
		m_model.SetResultHandler(HandleGestureResult);
		
		m_presenter = GetComponent<DLSwipeGesturePresenter>();
		m_presenter.GestureLayer = DLGamePlayView.GESTURE_LAYER;
		m_presenter.GoWith(m_model);
		
		while(true){
			yield return new WaitForSeconds(glen * 2);
			// m_count 1 sets reverse, 2 sets forward, and so on alternately.
			m_model.IsInReverse = (++m_count) % 2 == 1;
			m_model.SetGestureWindow(Time.time + glen + (glen / 2), glen, 0, true);
		}
	}
	
	private void HandleGestureResult(int gid, int moveItr, DLResult result){
		m_resultLabel.ManagedObject.Text = result.AdjustedPctOff.ToString();
	}
	
	void Update(){
		if(m_presenter != null){
			m_model.UpdateForTime(Time.time);
			m_presenter.UpdateDisplay();
		}
	}
}
