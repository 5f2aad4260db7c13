/*
 * Holds one tap's timing and score: SetGestureWindow configures the time window and whether input
 * counts, UpdateForTime advances it each frame, and either a tap or the window closing ends the
 * tap. Ending stores the result, fires TapEnded, and then, when a result is set, reports it to the
 * move model.
 */
using UnityEngine;

public class DLTapGestureModel : Model, DLGestureModel {
    public event System.EventHandler TapEnded;

    private int m_moveItr;
    private DLMoveModel m_moveModel;
    private bool m_acceptingInput = false;
    private int m_gestureId; 
    
    /// <summary>
    /// 1 means fully off; if no tap happens this value stays, so a missed window scores 1.
    /// </summary>
    private float m_resultPctOff = 1;
    private float m_workingResultPctOff = 1;
	
    private DLTimeWindow m_timeWindow = new DLTimeWindow();
    
    public DLTapGestureModel(int gestureId, DLMoveModel moveModel) {
        m_moveModel = moveModel;
        m_gestureId = gestureId;
    }    

    
    public DLGestureType GestureType {
        get { return DLGestureType.TAP; }
    }
    
    public bool IsScoring {
        get { return MoveState == DLMoveState.ACTIVE; }
    }
    
    public bool IsAcceptingInput {
        get { return m_acceptingInput; }
    }
    
    public DLMoveState MoveState {
        get { return m_moveModel.MoveState; }
    }
    
    public DLTimeWindow.State TapState {
        get { return m_timeWindow.CurState; }
    }
    
    /// <summary>
    /// Built fresh on each read; e.g. pctOff 0.3 gives a second argument of 0.11, and any pctOff at
    /// or below 0.19 gives 0.
    /// </summary>
    public DLResult Result {
        get { 
            float pctOff = ResultPctOff;
            return new DLResult(pctOff, Mathf.Clamp(pctOff - 0.19f, 0, 1));
        }
    }
    
    public float ResultPctOff {
        get { return m_resultPctOff; }
    }
    
    /// <summary>
    /// Captures how far off the current moment is and ends the tap with a result, whatever the move
    /// state.
    /// </summary>
    public void TappedNow() {
        if (IsAcceptingInput) {
            m_workingResultPctOff = CurPctOff;
            EndTap(true);
        }
    }
    
    public float CurPctOff {
        get { return m_timeWindow.PctOff; }
    }

    public float CurPctComplete {
        get { return m_timeWindow.PctComplete; }
    }

    public void SetGestureWindow(float perfectTime, float windowLen, int moveItr, bool windowAcceptsInput) {
        m_timeWindow.SetTimeWindow(perfectTime, windowLen);
        m_acceptingInput = windowAcceptsInput;
        m_moveItr = moveItr;
    }
    
    public void UpdateForTime(float time) {
        DLTimeWindow.State newState = m_timeWindow.UpdateTime(time);
        
        // Closing the window without a tap still scores, with the default off of 1, when the move
        // is active.
        if (m_acceptingInput && newState == DLTimeWindow.State.AFTER) {
            EndTap(MoveState == DLMoveState.ACTIVE);
        }
        
    }
    
    private void EndTap(bool setResult) {
        if (setResult) {
            m_resultPctOff = m_workingResultPctOff;
            m_workingResultPctOff = 1;
        } 
        
        // Cleared before the event so a later tap or window close cannot end the tap again.
        m_acceptingInput = false;
        
        // The result is already stored at this point, so TapEnded listeners reading Result see the
        // new value.
        if (TapEnded != null) {
            TapEnded(this, System.EventArgs.Empty);
        }
        
        if (setResult) { // setResult is a hack for animations needing to carry on after gesture must stop controlling
            m_moveModel.HandleGestureScore(m_gestureId, m_moveItr, Result);            
        }
    }
}
