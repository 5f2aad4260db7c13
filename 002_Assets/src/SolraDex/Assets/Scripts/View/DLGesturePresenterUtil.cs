/*
 * Maps gesture results to what is shown: feedback text and a color for each result type, and a
 * result type for a percentage off.
 */
using System;
using UnityEngine;

public class DLGesturePresenterUtil
{
    public DLGesturePresenterUtil()
    {
    }

    public static String FeedbackTextFor(DLResultType r)
    {
        if (r == DLResultType.PERFECT)
        {
            return "Perfect!";
        }
        if (r == DLResultType.GOOD)
        {
            return "Good!";
        }
        if (r == DLResultType.OK)
        {
            return "Fair";
        }
        // FAIL, INACTIVE and any other type get no feedback text.
        return String.Empty;
    }

    public static Color GestureColorFor(DLResultType r)
    {
        if (r == DLResultType.PERFECT)
        {
            return DLFeedbackColors.PERFECT;
        }
        if (r == DLResultType.GOOD)
        {
            return DLFeedbackColors.GOOD;
        }
        if (r == DLResultType.OK)
        {
            return DLFeedbackColors.OK;
        }
        if (r == DLResultType.INACTIVE)
        {
            return DLFeedbackColors.DEFAULT;
        }
        // Any type not matched above, FAIL included, gets the fail color.
        return DLFeedbackColors.FAIL;
    }

    public static DLResultType GestureResultFor(float pctOff)
    {  // deal with symmetrical percentage off for now
        float pct = Mathf.Abs(pctOff);
        // Each limit is inclusive. For example, 0.3 gives PERFECT, 0.5 gives GOOD, 0.75 gives OK,
        // and 0.81 or -0.9 gives FAIL.
        if (pct <= 0.3f)
        {
            return DLResultType.PERFECT;
        }
        if (pct <= 0.6f)
        {
            return DLResultType.GOOD;
        }
        if (pct <= 0.8f)
        {
            return DLResultType.OK;
        }
        return DLResultType.FAIL;
    }
}
