/*
 * Scores a swipe against an expected path of evenly spaced points during a timed window.
 * UpdateForTime advances the window, accepts input only while the window is DURING and allowed,
 * and ends the gesture once the window is AFTER. ApplySwipe adds up how much of each input
 * movement points along the expected direction at the current progress. The working result
 * compares that sum with the path length scaled by completion. EndGesture promotes the working
 * result to Result when scoring, raises GestureEnded and passes the result to the handler.
 */
using System;
using UnityEngine;

public class DLDefaultSwipeGestureModel : Model, DLGestureModel, DLReversableGestureModel, DLSwipeGestureModel
{

    Vector3 m_evalFrom;
    Vector3 m_evalTo;

    DLGestureScoreModifier m_scoreModifier;

    DLTimeWindow m_timeWindow = new DLTimeWindow();
    /// <summary>
    /// Set per window by SetGestureWindow and cleared when the gesture ends, so one window ends its
    /// gesture at most once until it is set again.
    /// </summary>
    bool m_windowCanAcceptInput;

    // swipe stuff
    float m_swipeUnitMag;
    /// <summary>
    /// Full path length: the spacing of the first two points times the number of gaps.
    /// </summary>
    float m_targetSwipeMag;
    Vector3[] m_equidistantSwipePoints;

    DLMoveModel m_moveModel;
    int m_moveItr;

    /// <summary>
    /// Running total of input movement projected onto the expected direction. Each new window
    /// resets it to zero.
    /// </summary>
    float m_sumOfProjectedInputMagnitude;
    DLGestureResultHandlerDelegate m_resultHandler;
    bool m_acceptingInput;

    DLResult m_result;
    DLResult m_workingResult;

    int m_gestureId;

    public DLDefaultSwipeGestureModel(int gestureId)
    {
        m_gestureId = gestureId;
    }

    public DLDefaultSwipeGestureModel(int gestureId, DLGestureResultHandlerDelegate resultHandler)
        : this(gestureId)
    {
        SetResultHandler(resultHandler);
    }

    public DLDefaultSwipeGestureModel(int gestureId, DLMoveModel moveModel)
        : this(gestureId)
    {
        m_moveModel = moveModel;
        // With a move model, IsScoring depends on the move being ACTIVE rather than on a handler
        // being set.
        SetResultHandler(moveModel.HandleGestureScore);
    }

    public event EventHandler GestureEnded;

    public DLGestureType GestureType
    {
        get { return DLGestureType.SWIPE; }
    }

    public void SetResultHandler(DLGestureResultHandlerDelegate resultHandler)
    {
        m_resultHandler = resultHandler;
    }

    public DLSwipeGestureModel SetGestureScoreModifier(DLGestureScoreModifier scoreModifier)
    {
        m_scoreModifier = scoreModifier;
        return this;
    }


    /// <summary>
    /// The result of this window.
    /// </summary>
    public DLResult Result
    {
        get { return m_result; }
    }

    public bool IsInReverse
    {
        get;
        set;
    }

    public DLTimeWindow.State CurState
    {
        get { return m_timeWindow.CurState; }
    }

    public float CurPctOff
    {
        get { return m_timeWindow.PctOff; }
    }

    public float TimeSinceStart
    {
        get { return m_timeWindow.TimeSinceStart; }
    }

    public DLResult WorkingResult
    {
        get { return m_workingResult; }
    }

    void RecalcWorkingResultPctOff()
    {
        float pctComp = CurPctComplete;

        // Skipped when no path is set or the window has not progressed, so the working result can
        // stay null.
        if (m_targetSwipeMag > 0f && pctComp > 0f)
        {
            float adjSum = m_targetSwipeMag * pctComp;
            // For example, target 10 at 50% complete gives adjSum 5. A projected sum of 4 gives
            // pctOff 0.2, and a sum of 6 is clamped to pctOff 0, so pctOff stays between 0 and 1.
            float vectorOff = Mathf.Clamp(adjSum - m_sumOfProjectedInputMagnitude, 0f, adjSum);
            float pctOff = vectorOff / adjSum;
            float pctOffAdj = AdjustedPctOff(pctOff);


            if (m_workingResult == null)
            {
                m_workingResult = new DLResult(pctOff, pctOffAdj);
            }
            else
            {
                m_workingResult.UpdateResult(pctOff, pctOffAdj);
            }
        }
    }

    float AdjustedPctOff(float pctOff)
    {
        // Without a modifier, the adjusted and raw values are equal.
        return m_scoreModifier != null ? m_scoreModifier(pctOff) : pctOff;
    }

    public float CurPctComplete
    {
        get
        {
            return m_timeWindow.PctComplete;
        }
    }


    /// <summary>
    /// Indicates that swipe input is complete, scores item.
    /// </summary>
    public void InputComplete()
    {
        EndGesture();
    }

    public bool IsAcceptingInput
    {
        get { return m_acceptingInput; }
    }

    /// <summary>
    /// Sets the equidistant points on the expected swipe from the current position
    /// </summary>
    /// <param name="swipe">Swipe.</param>
    public void SetEquidistantSwipePoints(Vector3[] swipe)
    {
        m_equidistantSwipePoints = swipe;

        // Needs at least two points and relies on even spacing. For example, 5 points spaced 2
        // apart give a unit of 2 and a target of 8.
        m_swipeUnitMag = Mathf.Abs((swipe[1] - swipe[0]).magnitude);
        m_targetSwipeMag = m_swipeUnitMag * (swipe.Length - 1);
    }

    /// <summary>
    /// Applies the swipe to this spline, updating pct off
    /// </summary>
    public void ApplySwipe(Vector3 swipe)
    {
        float swipeMag = Mathf.Abs(swipe.magnitude);
        if (swipeMag == 0f)
        {
            return;  // no point in continuing
        }

        // The expected direction is taken over a span of points sized to this swipe's magnitude.
        Vector3 ideal = EvalVectorAtPctComplete(swipeMag, m_timeWindow.PctComplete, IsInReverse);
        Vector3 swipeDir = swipe.normalized;
        Vector3 idealDir = ideal.normalized;
        float dot = Vector3.Dot(swipeDir, idealDir);

        // Movement at right angles or backwards adds nothing to the sum.
        if (dot <= 0f)
        {
            return; // complete opposite dir
        }


        // Only the component along the expected direction counts, so sideways drift does not raise
        // the score.
        Vector3 proj = Vector3.Project(swipe, ideal);
        float projMag = Mathf.Abs(proj.magnitude);

        m_sumOfProjectedInputMagnitude += projMag;
        RecalcWorkingResultPctOff();
    }

    private Vector3 EvalVectorAtPctComplete(float magnitude, float atPctComplete, bool reverse)
    {
        if (m_equidistantSwipePoints == null)
        {
            Debug.LogWarning(
            "[" + Time.time + "] " + GetType() + "::EvalVectorAtPctComplete - No spline set for evaluation"
            );
            return Vector3.zero;
        }



        int upIx = m_equidistantSwipePoints.Length - 1;

        // determine the base swipe ix
        int baseIx = Mathf.Clamp(
            Mathf.CeilToInt(upIx * atPctComplete),
            0, upIx
            );
        // For example, 5 points (upIx 4) at 60% give baseIx ceil(2.4) = 3. Reverse mirrors this to
        // 1.
        if (reverse)
        {
            baseIx = upIx - baseIx;
        }

        // Half the magnitude in point steps on each side. For example, magnitude 3 with unit 2
        // gives 1 step, so forward from base 3 the span runs from point 2 to point 4.
        int toIx = Mathf.CeilToInt(magnitude / 2f / m_swipeUnitMag);
        int fromIx = Mathf.Clamp(baseIx - toIx, 0, upIx);
        toIx = Mathf.Clamp(baseIx + toIx, 0, upIx);
        // In reverse the endpoints swap, so the vector points back along the path. For example,
        // base 1 becomes from point 2 to point 0.
        if (reverse)
        {
            int t = fromIx;
            fromIx = toIx;
            toIx = t;
        }

        // Stored so EvalFrom and EvalTo expose the span used by the latest evaluation.
        m_evalFrom = m_equidistantSwipePoints[fromIx];
        m_evalTo = m_equidistantSwipePoints[toIx];
        return m_equidistantSwipePoints[toIx] - m_equidistantSwipePoints[fromIx];
    }

    public Vector3 EvalFrom
    {
        get
        {
            return m_evalFrom;
        }
    }

    public Vector3 EvalTo
    {
        get
        {
            return m_evalTo;
        }
    }

    public void SetGestureWindow(float perfectTime, float duration, int moveItr, bool acceptsInput)
    {
        m_timeWindow.SetTimeWindow(perfectTime, duration);
        m_windowCanAcceptInput = acceptsInput;

        m_acceptingInput = false;
        // Input stays closed until the next UpdateForTime finds the window DURING.
        m_sumOfProjectedInputMagnitude = 0f;

        m_moveItr = moveItr;
    }

    public bool IsScoring
    {
        get
        {
            if (m_moveModel == null)
            {
                return m_resultHandler != null;
            }
            else
            {
                if (m_moveModel.MoveState == DLMoveState.ACTIVE)
                {
                    return true;
                }
                return false;
            }
        }
    }

    public void UpdateForTime(float time)
    {
        var newState = m_timeWindow.UpdateTime(time);

        if (m_acceptingInput)
        {
            // Refreshes EvalFrom and EvalTo for the current progress, using a nominal magnitude of
            // 0.5.
            var guessExp = EvalVectorAtPctComplete(0.5f, m_timeWindow.PctComplete, IsInReverse);

            RecalcWorkingResultPctOff();

            // m_acceptingInput still holds the previous update's value, so a window that was
            // DURING last time ends here on its first AFTER update.
            if (newState == DLTimeWindow.State.AFTER)
            {
                EndGesture();
            }
        }

        // Computed after the checks above, so input opens only on the update after the window
        // enters DURING.
        m_acceptingInput = m_windowCanAcceptInput && newState == DLTimeWindow.State.DURING;
    }

    void EndGesture()
    {
        // When not scoring, Result keeps its earlier value and the working result is kept.
        if (IsScoring)
        {
            m_result = m_workingResult;
            m_workingResult = null;
        }
        m_acceptingInput = false;
        m_windowCanAcceptInput = false;
        if (GestureEnded != null)
        {
            GestureEnded(this, EventArgs.Empty);
        }
        // Runs after the GestureEnded listeners. It needs a result, which exists only if a
        // recalculation ran with a path set and progress above zero.
        if (IsScoring && m_resultHandler != null && m_result != null)
        {
            m_resultHandler(m_gestureId, m_moveItr, Result);
        }
    }


}
