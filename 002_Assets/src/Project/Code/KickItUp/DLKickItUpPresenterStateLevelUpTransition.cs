/*
 * Presenter state whose enter, per-frame update and exit methods all do nothing at all.
 */
using UnityEngine;

public class DLKickItUpPresenterStateLevelUpTransition : DLKickItUpPresenterState
{
    public void EnterState()
    {
    }

    public void UpdateForTime()
    {
    }

    public void ExitState()
    {
    }
}
