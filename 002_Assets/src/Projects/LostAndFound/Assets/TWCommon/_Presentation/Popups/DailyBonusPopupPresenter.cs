/*
 * Shows the daily login bonus popup, listing five days of rewards and highlighting the days earned
 * so far. The model is fetched from the service locator on every access, so this presenter works
 * on the same daily bonus state as the rest of the game. Both open paths run a coroutine that
 * unloads the model, waits for a reload and only then calls Open. SetupAlert fills the texts and
 * colours, marks the popup as opened and starts an icon punch animation. The automatic path is
 * skipped once m_hasOpened is set, while ReloadAndOpen opens the popup on demand.
 */
#region includes
using System;
using System.Collections;
using UnityEngine;
#endregion

public class DailyBonusPopupPresenter : GenericModalAlertPopupPresenter<
    DailyBonusPopupModel,
    DailyBonusPopupView>
{
    #region exposed members

    /// <summary>
    /// Optional; OnLastVisitedDone shows it with the text DONE only when it is assigned.
    /// </summary>
    public PushNotificationTextOnlyAlertPresenter m_pushNotificationTextOnlyAlertPresenter = null;

	#endregion

	#region members

    /// <summary>
    /// Set in SetupAlert rather than when a load starts, so OpenIfFirstOfDay stops starting reloads
    /// only after the popup has been set up once.
    /// </summary>
    private bool m_hasOpened = false;
    
    /// <summary>
    /// Earned days are drawn in YELLOW and the remaining days in RED; see SetupAlert.
    /// </summary>
    private Color YELLOW = new Color(0.96f, 0.93f, 0.09f, 1f);
    private Color RED = new Color(0.85f, 0.25f, 0.25f, 1f);
    
	#endregion

	#region properties

	/// <summary>
	/// Returns the shared service instance on each access, so Bind subscribes to and Unbind
	/// unsubscribes from the same object's event.
	/// </summary>
	public override DailyBonusPopupModel Model
    {
        get { return ServiceLocator.Get.GetService<DailyBonusPopupModel>(); }
    }
    #endregion

    #region MBPresenter

    public override void Bind()
    {
        base.Bind();
        this.m_view.CancelButton.SetValueChangedDelegate(OnOkClicked);
        // Removed in Unbind before base.Unbind, which pairs each subscription with one removal.
        this.Model.LastVisitedDone += OnLastVisitedDone;

    }

    public override void Unbind()
    {
        this.Model.LastVisitedDone -= OnLastVisitedDone;
        
        base.Unbind();
    }

    #endregion

    #region AbstractModalAlertPopupPresenter

    /// <summary>
    /// I only want to auto-open first of day
    /// </summary>
    public void OpenIfFirstOfDay()
    {
        // Once the popup has been set up in this presenter, calls here neither reload nor open.
        if (!this.m_hasOpened)
        {
            StartCoroutine(this.DoReloadAndOpen(true));
        }
    }

    /// <summary>
    /// This is so we can display the results explicitly when
    /// someone clicks on the gold notes counter.
    /// </summary>
    public void ReloadAndOpen()
    {
        StartCoroutine(this.DoReloadAndOpen(false));
    }

    /// <summary>
    /// Unloads first so the following load starts from an unloaded model; the decision to open
    /// waits until the load coroutine has finished.
    /// </summary>
    private IEnumerator DoReloadAndOpen(bool firstOfDayOnly)
    {
        this.Model.Unload();
        yield return StartCoroutine(this.Model.LoadCoroutine());

        if (this.Model.IsLoaded)
        {
            // With firstOfDayOnly false, the popup opens after any successful load; with it true,
            // a DayEarned of 0 keeps the popup shut.
            if (!firstOfDayOnly || this.Model.DayEarned != 0)
            {
                Open();
            }
        }
        else
        {
            // A failed load only logs a warning with the time and presenter type; no popup opens.
            Debug.LogWarning(
                string.Format(
                    "[{0}] {1}::ReloadAndOpen load failed",
                    Time.time,
                    this.GetType()));
        }
    }

    protected override void SetupAlert()
    {
        this.m_hasOpened = true;
        this.m_view.RewardText1.Text = this.Model.GetRewardForDay(0).ToString();
        this.m_view.RewardText2.Text = this.Model.GetRewardForDay(1).ToString();
        this.m_view.RewardText3.Text = this.Model.GetRewardForDay(2).ToString();
        this.m_view.RewardText4.Text = this.Model.GetRewardForDay(3).ToString();
        this.m_view.RewardText5.Text = this.Model.GetRewardForDay(4).ToString();
        // The reward index is DayEarned minus one because GetRewardForDay indices 0 to 4 feed
        // RewardText1 to RewardText5. DayEarned 3 shows GetRewardForDay(2), the third cell's
        // value.
        this.m_view.TodaysRewardLabel.Text = "Today's Reward = "+this.Model.GetRewardForDay(this.Model.DayEarned-1).ToString();
        
        // Every cell is first reset to red because an earlier opening may have left some yellow.
        // The checks below then turn days 1 through DayEarned yellow, so DayEarned 3 leaves days 4
        // and 5 red.
        this.m_view.RewardText1.SetColor(RED);
        this.m_view.RewardText2.SetColor(RED);
        this.m_view.RewardText3.SetColor(RED);
        this.m_view.RewardText4.SetColor(RED);
        this.m_view.RewardText5.SetColor(RED);
        
        this.m_view.DayText1.SetColor(RED);
        this.m_view.DayText2.SetColor(RED);
        this.m_view.DayText3.SetColor(RED);
        this.m_view.DayText4.SetColor(RED);
        this.m_view.DayText5.SetColor(RED);
        
        if ( this.Model.DayEarned >= 1 )        
        {
            this.m_view.RewardText1.SetColor(YELLOW);
            this.m_view.DayText1.SetColor(YELLOW);
        }

        if ( this.Model.DayEarned >= 2 )        
        {
            this.m_view.RewardText2.SetColor(YELLOW);
            this.m_view.DayText2.SetColor(YELLOW);
        }

        if ( this.Model.DayEarned >= 3 )        
        {
            this.m_view.RewardText3.SetColor(YELLOW);
            this.m_view.DayText3.SetColor(YELLOW);
        }

        if ( this.Model.DayEarned >= 4 )        
        {
            this.m_view.RewardText4.SetColor(YELLOW);
            this.m_view.DayText4.SetColor(YELLOW);
        }

        if ( this.Model.DayEarned >= 5 )        
        {
            this.m_view.RewardText5.SetColor(YELLOW);
            this.m_view.DayText5.SetColor(YELLOW);
        }
        // Runs after the colours are set; OnOkClicked stops it through StopAllCoroutines.
        StartCoroutine(this.DoIconPunch());
    }
    #endregion
    #region AbstractModalAlertPopupPresenter - Button Handling

    private void OnOkClicked(IUIObject o)
    {
        // Stops the icon punch and any pending reload before closing, so neither keeps running on
        // the closed popup.
        this.StopAllCoroutines();
        Close();
    }
    #endregion
    
    
    #region Daily Bonus Animation - Icon Punch
    // coroutine that sets the scale over time to punch the icon.
    private IEnumerator  DoIconPunch()
    {
        yield return new WaitForSeconds(1.0f);
        
        // Picks the icon for the current day. A DayEarned above 5 still uses the fifth icon, and 0
        // or less leaves the icon null so nothing animates.
        PackedSprite iconToScale = null;
        if ( this.Model.DayEarned == 1 )        
        {
            iconToScale = this.m_view.RewardIcon1;
        }
        else if ( this.Model.DayEarned == 2 )        
        {
            iconToScale = this.m_view.RewardIcon2;
        }
        else if ( this.Model.DayEarned == 3 )        
        {
            iconToScale = this.m_view.RewardIcon3;
        }
        else if ( this.Model.DayEarned == 4 )        
        {
            iconToScale = this.m_view.RewardIcon4;
        }
        else if ( this.Model.DayEarned >= 5 )        
        {
            iconToScale = this.m_view.RewardIcon5;
        }
        
        if(iconToScale != null)
        {
            // Grow phase: over 0.1 s the scale moves from its start value to four times that
            // value. Vector3.Lerp clamps t at 1, so a late frame cannot overshoot 4x, and the
            // do-while always runs at least one frame.
            float ScaleTime = 0.1f;
            float StartTime = Time.time;
            Vector3 startScale = iconToScale.gameObject.transform.localScale;
            Vector3 endScale = startScale * 4.0f;
            Vector3 curScale = new Vector3(0,0,0);
            Vector3 startExtend = iconToScale.renderer.bounds.extents;
            Vector3 startLoc = iconToScale.transform.position;
            Vector3 curLoc = iconToScale.transform.position;
            
            do
            {
                curScale = Vector3.Lerp(startScale, endScale, (Time.time - StartTime) / ScaleTime);
                iconToScale.gameObject.transform.localScale = curScale;
                // Moves the centre down by the growth in half-height so the top edge stays in
                // place: with a start extent of 10 and a current extent of 40, y drops by 30.
                curLoc.y = startLoc.y  - (iconToScale.renderer.bounds.extents.y - startExtend.y);
                iconToScale.transform.position = curLoc;
                yield return new WaitForEndOfFrame();
            }while((Time.time - StartTime) < ScaleTime);

            yield return new WaitForEndOfFrame();

            // Shrink phase: t = (0.2 - elapsed) / 0.2 runs from 1 to 0 over 0.2 s, so the same
            // Lerp takes the scale from 4x back to the start value.
            StartTime = Time.time;
            ScaleTime = 0.2f;
            do
            {
                curScale = Vector3.Lerp(startScale, endScale, (ScaleTime - (Time.time - StartTime)) / ScaleTime);
                iconToScale.gameObject.transform.localScale = curScale;
                curLoc.y = startLoc.y  - (iconToScale.renderer.bounds.extents.y - startExtend.y);
                iconToScale.transform.position = curLoc;
                yield return new WaitForEndOfFrame();
            }while((Time.time - StartTime) < ScaleTime);
            
            // Snaps to the exact start scale, since the last Lerp frame can stop short of t = 0.
            iconToScale.gameObject.transform.localScale = startScale;
        }
        
    }
    #endregion
    
    /// <summary>
    /// Called on the model's LastVisitedDone event while the presenter is bound.
    /// </summary>
    private void OnLastVisitedDone(object sender, EventArgs args)
    {
        if( m_pushNotificationTextOnlyAlertPresenter != null )
        {
            m_pushNotificationTextOnlyAlertPresenter.SetText("DONE");
            m_pushNotificationTextOnlyAlertPresenter.Open();
        }
    }
}
