/*
 * Runs the refer-a-friend screen. Setup fills the labels from LStr.Get and asks the referral
 * service how many referrals the current account has used. Load puts default addresses into both
 * email fields, and binding wires the send button and the two field focus handlers. Focusing a
 * field that still holds its default clears it. Send is ignored until the count has arrived. After
 * that it checks both addresses for the defaults and for an @ and a dot, then either opens the
 * error alert or sends the referral through a coroutine that opens the worked or error alert.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReferAFriendPresenter : SongMgmtScreenPresenter<DefaultModel, ReferAFriendView>
{
    // Label Strings
    private const string LS_HEADER = "EFReferAFriendHeader";
    private const string LS_BTN_SEND_BUTTON = "EFSendButton";
    private const string LS_MESSAGE = "EFReferAFriendMessage";
    private const string LS_MY_EMAIL = "EFMyEmailLabel";
    private const string LS_FRIENDS_EMAIL = "EFFriendsEmailLabel";

    // Default email contants
    private const string DEFAULT_MY_EMAIL = "me@example.com";
    /// <summary>
    /// These two strings are written into the fields on load, cleared on focus, and rejected by the
    /// send check if still present.
    /// </summary>
    private const string DEFAULT_FRIEND_EMAIL = "friend@example.com";

    // Referrals
    public static int REFERRAL_MAX = 20;

    // Alert Presenters
    public ReferralsErrorAlertPresenter m_ReferralsErrorAlertPresenter;
    /// <summary>
    /// The presenter only opens these alerts. The full alert opens when the fetched count reaches
    /// REFERRAL_MAX, the worked alert after a successful send, and the error alert above on bad
    /// input or a failed send.
    /// </summary>
    public ReferralsFullAlertPresenter m_ReferralsFullAlertPresenter;
    public ReferralsWorkedAlertPresenter m_ReferralsWorkedAlertPresenter;

    // Services
    private TWReferAFriendService m_ReferAFriendService;

    // Variables
    private int m_ReferralsUsed = -1;

    // Place Property
    public override Place Place { get { return ReferAFriendScreen.PLACE; } }
    /// <summary>
    /// Matches ScreenMenuManager.PANEL_REFER_FRIEND (27), the panel this screen brings in.
    /// </summary>
    protected override int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_REFER_FRIEND; } }
    protected override bool DisplaysLogo { get { return false; } }

    // Screen Setup
    protected override void ScreenGoSetup()
    {
        // Header and Body Label
        m_view.HeaderLabel.Text = LStr.Get(LS_HEADER);
        m_view.BodyLabel.Text = LStr.Get(LS_MESSAGE);

        // BG
        m_view.Bkg.Hide(false);

        // Send Button
        m_view.SendButton.Text = LStr.Get(LS_BTN_SEND_BUTTON);

        // Email Labels
        m_view.MyEmailLabel.Text = LStr.Get(LS_MY_EMAIL);
        // After the labels, setup starts the count request. Until it succeeds, m_ReferralsUsed
        // stays -1 and Send clicks are ignored.
        m_view.FriendEmailLabel.Text = LStr.Get(LS_FRIENDS_EMAIL);

        // Get Referral Count
        GetReferralCount();
    }

    // Screen Loaded
    protected override void ScreenGoLoaded()
    {
        // Email fields
        m_view.MyEmailTextField.Text = DEFAULT_MY_EMAIL;
        // Filled on every load, so values typed on an earlier visit are replaced by the defaults.
        m_view.FriendEmailTextField.Text = DEFAULT_FRIEND_EMAIL;
    }

    // Screen Binding
    protected override void ScreenBind()
    {
        // Send Button
        m_view.SendButton.SetValueChangedDelegate(OnSendEmailClicked);
        
        // Email Fields
        m_view.MyEmailTextField.SetFocusDelegate(OnMyEmailTextFocus);
        m_view.FriendEmailTextField.SetFocusDelegate(OnFriendEmailTextFocus);
    }

    // Screen Unbinding
    protected override void ScreenUnbind()
    {
        // Clears every delegate ScreenBind set, so the view stops calling back into this
        // presenter.
        m_view.SendButton.SetValueChangedDelegate(null);

        m_view.MyEmailTextField.SetFocusDelegate(null);
        m_view.FriendEmailTextField.SetFocusDelegate(null);
    }

    // Send Email Button
    private void OnSendEmailClicked(IUIObject o)
    {
        // -1 means the count is still loading or its request failed. In both cases the click does
        // nothing, and no alert is shown.
        if (m_ReferralsUsed == -1)
        {
            return;
        }
        
        SendReferAFriendRequest();
    }

    // Email textfield focus
    private void OnMyEmailTextFocus(UITextField textField)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::OnMyEmailTextFocus() - (" + m_view.MyEmailTextField.Text + ") == (" + DEFAULT_MY_EMAIL + ")");
        
        // Only the exact default text is replaced, so typed text is kept. The replacement is one
        // space, which the send check rejects for having no @ or dot unless the player types an
        // address.
        if (m_view.MyEmailTextField.Text == DEFAULT_MY_EMAIL)
        {
            Debug.Log("[" + Time.time + "] " + GetType() + "::OnMyEmailTextFocus() - (true)");
            m_view.MyEmailTextField.Text = " ";
        }
    }

    // Friend email textfield focus
    private void OnFriendEmailTextFocus(UITextField textField)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::OnFriendEmailTextFocus() - (" + m_view.FriendEmailTextField.Text + ") == (" + DEFAULT_FRIEND_EMAIL + ")");
        
        // Same rule as the player's own field, applied to the friend's field and its default.
        if (m_view.FriendEmailTextField.Text == DEFAULT_FRIEND_EMAIL)
        {
            Debug.Log("[" + Time.time + "] " + GetType() + "::OnFriendEmailTextFocus() - (true)");
            m_view.FriendEmailTextField.Text = " ";
        }
    }

    // Get Referral Count
    private void GetReferralCount()
    {
        // Asks for the count of the current account's UUID. The service component is created on
        // first use.
        ReferAFriendRequest req = GetReferAFriendService().GetReferralCount(ServiceLocator.Get.GetService<AccountModel>().UUID);
        StartCoroutine(DoGetReferralCount(req));
    }

    /// <summary>
    /// Waits for the request coroutine to finish before reading IsError or Referrals.
    /// </summary>
    private IEnumerator DoGetReferralCount(ReferAFriendRequest req)
    {
        yield return StartCoroutine(req.Execute(this));

        if (req.IsError)
        {
            Debug.Log("[" + Time.time + "] - " + GetType() +"::DoGetReferralCount() error: " + req.Error);
        }
        else
        {
            Debug.Log("[" + Time.time + "] - " + GetType() + "::DoGetReferralCount() success - Value = " + req.Referrals);

            // Storing the count lifts the -1 gate in OnSendEmailClicked.
            m_ReferralsUsed = req.Referrals;

            // With REFERRAL_MAX 20, a count of 20 or 21 opens the full alert, while 19 opens
            // nothing.
            if (m_ReferralsUsed >= REFERRAL_MAX)
            {
                m_ReferralsFullAlertPresenter.Open();
            }
        }
    }

    // Send Refer A Friend Request
    private void SendReferAFriendRequest()
    {
        string targetEmail = m_view.MyEmailTextField.Text;
        string recipientEmail = m_view.FriendEmailTextField.Text;
        // Both checks below always run, and either one clears this flag. A single error alert
        // follows whichever failed.
        bool sendRequest = true;
        
        if (targetEmail == DEFAULT_MY_EMAIL || recipientEmail == DEFAULT_FRIEND_EMAIL)
        {
            Debug.Log("[" + Time.time + "] - " + GetType() + "::SendReferAFriendRequest() error: Default email in use.");
            sendRequest = false;
        }

        // Only checks that each character appears somewhere. For example, "a.b@c" passes, while
        // "friend@mail" and " " fail.
        if (targetEmail.IndexOf("@") == -1 || targetEmail.IndexOf(".") == -1 ||
            recipientEmail.IndexOf("@") == -1 || recipientEmail.IndexOf(".") == -1)
        {
            Debug.Log("[" + Time.time + "] - " + GetType() + "::SendReferAFriendRequest() error: Email does not have a @ and a .");
            sendRequest = false;
        }

        if (sendRequest)
        {
            // The friend's address is passed before the player's own address.
            ReferAFriendRequest req = GetReferAFriendService().ReferAFriend(ServiceLocator.Get.GetService<AccountModel>().UUID, recipientEmail, targetEmail);
            StartCoroutine(DoSendReferAFriendRequest(req));
        }
        else
        {
            Debug.Log("[" + Time.time + "] - " + GetType() + "::SendReferAFriendRequest() error: Email fields not valid.");
            m_ReferralsErrorAlertPresenter.Open();
        }
    }

    /// <summary>
    /// Waits for the send request, then opens exactly one of the error or worked alerts.
    /// </summary>
    private IEnumerator DoSendReferAFriendRequest(ReferAFriendRequest req)
    {
        yield return StartCoroutine(req.Execute(this));

        if (req.IsError)
        {
            Debug.Log("[" + Time.time + "] - " + GetType() + "::DoSendReferAFriendRequest() error: " + req.Error);
            m_ReferralsErrorAlertPresenter.Open();
        }
        else
        {
            Debug.Log("[" + Time.time + "] - " + GetType() + "::DoSendReferAFriendRequest() success");
            m_ReferralsWorkedAlertPresenter.Open();            
        }
    }

    // Get Service
    protected ReferAFriendService GetReferAFriendService()
    {
        // Adds TWReferAFriendService to this GameObject once and caches it, so both the count and
        // send requests use the same component.
        if (m_ReferAFriendService == null)
        {
            m_ReferAFriendService = gameObject.AddComponent<TWReferAFriendService>();
        }

        return m_ReferAFriendService;
    }
}
