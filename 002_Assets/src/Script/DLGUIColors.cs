/*
 * Two shared GUI colors: an opaque blue given as RGB fractions, and white.
 */
using UnityEngine;
using BeatDetection;

public class DLGUIColors
{
    public static readonly Color GUI_BLUE = new Color( 0.156f, 0.32f, .73f, 1.0f );
    public static readonly Color GUI_WHITE = Color.white;
}
