/*
 * Presenter state whose enter, per-frame update and exit methods all do nothing.
 */
using UnityEngine;

public class DLKickItUpPresenterStateBuildingProgress : DLKickItUpPresenterState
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
