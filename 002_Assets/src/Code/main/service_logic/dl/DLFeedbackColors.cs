/*
 * Holds the shared tint colours for move feedback as mutable statics, so a config component can
 * overwrite them at runtime.
 */
using UnityEngine;

public class DLFeedbackColors
{
	public static Color TAP_NOW = new Color(1, 1, 1, 1);
	public static Color DEFAULT = new Color(.97f, 0.152f, 1, .40f);
	public static Color PERFECT = new Color(0, 1, 0, .40f);
	public static Color GOOD = new Color(0.3f, 1, 0.3f, .40f);
	public static Color OK = new Color(.97f, 0.152f, 1, .40f);
	public static Color FAIL = new Color(1, 0, .25f, .40f);
}
