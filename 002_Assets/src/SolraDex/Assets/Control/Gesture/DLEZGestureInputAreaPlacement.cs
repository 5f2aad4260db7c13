/*
 * Places gesture input areas through the generic UI placement and adds no behavior of its own.
 */
using UnityEngine;

public class DLEZGestureInputAreaPlacement : GenericUIObjectPlacement<DLEZGestureInputArea>
{
    public DLEZGestureInputAreaPlacement()
    {
    }
}
