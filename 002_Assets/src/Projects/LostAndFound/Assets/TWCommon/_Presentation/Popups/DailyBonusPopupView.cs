/*
 * Holds the daily bonus popup's inspector references in five numbered slots of each kind: reward
 * amount texts, day texts and reward icons, plus one label for today's reward.
 * DailyBonusPopupPresenter fills reward text N from reward index N minus one. It colours day and
 * reward text N by whether N is at most DayEarned, and animates icon N when DayEarned equals N, or
 * icon 5 when DayEarned is 5 or more.
 */
using UnityEngine;

public class DailyBonusPopupView : MBModalAlertPopupView
{
    #region Inspector Properties
    
    /// <summary>
    /// Numbered 1 to 5 to match GetRewardForDay indices 0 to 4.
    /// </summary>
    public SpriteText       m_RewardText1 = null;
    public SpriteText       m_RewardText2 = null;
    public SpriteText       m_RewardText3 = null;
    public SpriteText       m_RewardText4 = null;
    public SpriteText       m_RewardText5 = null;

    /// <summary>
    /// Coloured together with the reward text of the same number.
    /// </summary>
    public SpriteText       m_DayText1 = null;
    public SpriteText       m_DayText2 = null;
    public SpriteText       m_DayText3 = null;
    public SpriteText       m_DayText4 = null;
    public SpriteText       m_DayText5 = null;

    /// <summary>
    /// Only the icon for the current day is scaled and moved; the others keep their scene
    /// placement.
    /// </summary>
    public PackedSprite     m_RewardIcon1 = null;
    public PackedSprite     m_RewardIcon2 = null;
    public PackedSprite     m_RewardIcon3 = null;
    public PackedSprite     m_RewardIcon4 = null;
    public PackedSprite     m_RewardIcon5 = null;
    
    /// <summary>
    /// Shows the reward at index DayEarned minus one, prefixed with "Today's Reward = ".
    /// </summary>
    public SpriteText       m_TodaysRewardLabel = null;

    #endregion
    
    #region Exposed Members
    
    public SpriteText RewardText1 {
        get { return m_RewardText1; }
    }
    
    public SpriteText RewardText2 {
        get { return m_RewardText2; }
    }
    
    public SpriteText RewardText3 {
        get { return m_RewardText3; }
    }
    
    public SpriteText RewardText4 {
        get { return m_RewardText4; }
    }
    
    public SpriteText RewardText5 {
        get { return m_RewardText5; }
    }
    
    public SpriteText DayText1 {
        get { return m_DayText1; }
    }
    
    public SpriteText DayText2 {
        get { return m_DayText2; }
    }
    
    public SpriteText DayText3 {
        get { return m_DayText3; }
    }
    
    public SpriteText DayText4 {
        get { return m_DayText4; }
    }
    
    public SpriteText DayText5 {
        get { return m_DayText5; }
    }
    
    public SpriteText TodaysRewardLabel {
        get { return m_TodaysRewardLabel; }
    }
    
    
    public PackedSprite RewardIcon1 {
        get { return m_RewardIcon1; }
    }
    
    public PackedSprite RewardIcon2 {
        get { return m_RewardIcon2; }
    }
    
    public PackedSprite RewardIcon3 {
        get { return m_RewardIcon3; }
    }
    
    public PackedSprite RewardIcon4 {
        get { return m_RewardIcon4; }
    }
    
    public PackedSprite RewardIcon5 {
        get { return m_RewardIcon5; }
    }
    #endregion
}
