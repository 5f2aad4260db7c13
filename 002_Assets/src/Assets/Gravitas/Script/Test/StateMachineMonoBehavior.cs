using UnityEngine;

// super simple state machine
// inherit from here and override if you want start/update/end behaviors for each state
public abstract class StateMachineMonoBehavior : MonoBehaviour
{
    protected const int STATE_INVALID = -1;
    protected const int STATE_START = 0;
    protected const int STATE_IDLE = 1;
    protected const int STATE_ACTIVE = 2;

    /// <summary>
    /// Subclasses number their own states from here upward.
    /// </summary>
    protected const int STATE_LAST_COMMON = 3;

    protected int CurState
    {
        get;
        private set;
    }

    protected int NextState
    {
        get;
        set;
    }

    protected float StateTimer
    {
        get
        {
            return Time.time - mStateStartTime;
        }
        set
        {
            // Moves the start time back, e.g. setting 2 makes the state read as 2 seconds old.
            mStateStartTime = Time.time - value;
        }
    }

    protected virtual void StartState(int State)
    {
    }

    protected virtual void UpdateState(int State)
    {
    }

    protected virtual void EndState(int State)
    {
    }

    void Start()
    {
        // Starting from STATE_INVALID makes the first Update see a change, so EndState(-1) and
        // then StartState(STATE_START) run. Overrides must accept -1.
        CurState = STATE_INVALID; // so that we can run start code that won't run normally
        NextState = STATE_START;
        mStateStartTime = Time.time;
    }

    void Update()
    {
        // A transition frame runs only EndState and StartState, and UpdateState first runs on the
        // next frame. At most one transition happens per frame.
        if (CurState != NextState)
        {
            EndState(CurState);
            CurState = NextState;
            mStateStartTime = Time.time;
            StartState(CurState);
        }
        else
        {
            UpdateState(CurState);
        }
    }

    private float mStateStartTime = 0.0f;
}
