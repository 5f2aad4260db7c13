using System;

/// <summary>
/// A textual cluster. Could be a word, could be a syllable.
/// </summary>
public class Word
{

    /// <summary>
    /// Divisor that turns the millisecond fields into seconds.
    /// </summary>
    public const int miliseconds = 1000;
    /// <summary>
    /// Measured in seconds, so a duration of 800 ms or more counts as a duration click.
    /// </summary>
    const float minTimeOfDurationClick = 0.8f;
    public int startTime;
    public int duration;
    public String text;

    //value = time/1000 , duration/1000
    public float timeAsFloat = -1;
    /// <summary>
    /// -1 marks a value that has not been computed yet. Once computed it is cached, so later
    /// changes to startTime or duration are not reflected.
    /// </summary>
    public float durationAsFloat = -1;
    public float expirationTimeAsFloat = -1;

    public int order = -1;

    bool isDurationClick = false;

    /// <summary>
    /// Construct a word/syllable with the specified characteristics
    /// </summary>
    /// <param name="text">the text</param>
    /// <param name="startTime">the start time in ms</param>
    /// <param name="duration">the duration in ms</param>
    /// <param name="order">the order in which its playing.</param>
    public Word(String text, int startTime, int duration, int order)
    {
        this.text = text;
        this.duration = duration;
        this.startTime = startTime;
        this.order = order;
        // Decided once, at construction. For example, 800 ms gives 0.8 and counts, while 799 ms
        // does not.
        if (GetDurationAsFloat() >= minTimeOfDurationClick) {
            isDurationClick = true;
        }
    }

    public float GetStartTimeAsFloat()
    {
        if (timeAsFloat < 0) {
            timeAsFloat = ((float)startTime / miliseconds);
        }
        return timeAsFloat;
    }

    public float GetDurationAsFloat()
    {
        if (durationAsFloat < 0) {
            durationAsFloat = ((float)duration / miliseconds);
        }
        return durationAsFloat;
    }

    /// <summary>
    /// create an expiration time from the word's start time and duration
    /// value = time/1000 + duration/1000
    /// </summary>
    /// <returns></returns>
    public float GetExpirationTimeAsFloat()
    {
        if (expirationTimeAsFloat < 0) {
            // For example, a start of 2500 ms and a duration of 1200 ms give 3.7.
            expirationTimeAsFloat = GetStartTimeAsFloat() + GetDurationAsFloat();
        }
        return expirationTimeAsFloat;
    }

    public Boolean IsDurationClick()
    {
        return isDurationClick;
    }

    public int GetOrder()
    {
        return order;
    }
}
