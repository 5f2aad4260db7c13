/*
 * Shows the player's gold note count and drives the gold note alerts from the shared
 * MyGoldNotesModel. Bind hooks up the model's LoadSucceeded event, the Tapjoy view-closed event,
 * three notification-bus messages and the button. Unbind removes each of those, stops polling,
 * closes all five alert presenters and releases the view, so the two methods must stay paired. Go
 * either renders at once from a loaded model or starts a load whose LoadSucceeded callback renders
 * later. Rendering updates the label, opens one award alert when unacknowledged awards exist,
 * acknowledges them, and restarts model polling.
 */
using System;
using UnityEngine;

public class MyGoldNotesPresenter : MBGenericViewPlacementPresenter<MyGoldNotesModel, MyGoldNotesView, MyGoldNotesViewPlacement>
{
	public GoldNoteAwardAlertPresenter m_goldNoteAwardAlertPresenter;

	public FirstRunGoldNoteAwardAlertPresenter m_firstRunGoldNotesAlertPresenter;

	public GoldNotesUpdatingAlertPresenter m_goldNotesUpdatingAlertPresenter;

	public GoldNotePurchaseCancelledAlertPresenter m_goldNotePurchaseCancelledAlertPresenter;

	public WhatAreGoldNotesPopupPresenter m_whatAreGoldNotesAlertPresenter;

	/// <summary>
	/// Resolved from the service locator on every access, so each use reads whatever instance is
	/// registered at that moment.
	/// </summary>
	public override MyGoldNotesModel Model
	{
		get
		{
			return ServiceLocator.Get.GetService<MyGoldNotesModel>();
		}
	}

	public override void Bind()
	{
		ServiceLocator.Get.GetService<TapjoyFacade>().TapJoyViewClosed += OnTapJoyViewClosed;
		Model.LoadSucceeded += OnGoldNotesUpdate;
		NotificationBus.Get.RegisterListener(LLNotifications.GOLD_NOTES_UPDATING_START, OnGoldNotesUpdatingStart);
		NotificationBus.Get.RegisterListener(LLNotifications.GOLD_NOTES_UPDATING_STOP, OnGoldNotesUpdatingStop);
		NotificationBus.Get.RegisterListener(LLNotifications.GOLD_NOTE_PURCHASE_CANCELLED, OnGoldNotePurchaseCancelled);
		m_view.MyGoldNotesButton.SetValueChangedDelegate(OnMyGoldNotesClicked);
	}

	public override void Go()
	{
		// Blanked on both paths, because GoWithModel fills only the quantity label and never sets
		// this button text.
		m_view.MyGoldNotesButton.Text = string.Empty;
		if (Model.IsLoaded)
		{
			GoWithModel();
		}
		else
		{
			Model.Load();
		}
	}

	private void OnGoldNotesUpdate(object sender, EventArgs args)
	{
		GoWithModel();
	}

	private void GoWithModel()
	{
		MyGoldNotesModel model = Model;
		m_view.MyGoldNotesQtyLabel.Text = model.Qty.ToString();
		// At most one alert opens per render: first-run awards get the first-run alert, and any
		// other award gets the general award alert.
		if (model.UnackedAwardQty > 0)
		{
			Debug.Log("[" + Time.time + "] " + GetType() + "::GoWithModel UnackedGoldNoteAwardQty=" + model.UnackedAwardQty);
			if (model.IsFirstRunAward)
			{
				Debug.Log("[" + Time.time + "] " + GetType() + "::GoWithModel IsFirstRunAward");
				m_firstRunGoldNotesAlertPresenter.Open();
			}
			else
			{
				Debug.Log("[" + Time.time + "] " + GetType() + "::GoWithModel Is (tapjoy?) award!");
				m_goldNoteAwardAlertPresenter.Open();
			}
			// Acknowledged straight after whichever alert was opened, in both branches.
			model.AckAward();
		}
		// Polling restarts on every render and is given the model's expiry flag; Unbind makes the
		// matching StopPolling call.
		Model.StartPolling(Model.IsExpired);
	}

	public override void Unbind()
	{
		ServiceLocator.Get.GetService<TapjoyFacade>().TapJoyViewClosed -= OnTapJoyViewClosed;
		Model.StopPolling();
		Model.LoadSucceeded -= OnGoldNotesUpdate;
		NotificationBus.Get.RemoveListener(LLNotifications.GOLD_NOTES_UPDATING_START, OnGoldNotesUpdatingStart);
		NotificationBus.Get.RemoveListener(LLNotifications.GOLD_NOTES_UPDATING_STOP, OnGoldNotesUpdatingStop);
		NotificationBus.Get.RemoveListener(LLNotifications.GOLD_NOTE_PURCHASE_CANCELLED, OnGoldNotePurchaseCancelled);
		m_view.MyGoldNotesButton.SetValueChangedDelegate(null);
		m_goldNoteAwardAlertPresenter.Close();
		m_firstRunGoldNotesAlertPresenter.Close();
		m_goldNotesUpdatingAlertPresenter.Close();
		m_goldNotePurchaseCancelledAlertPresenter.Close();
		m_whatAreGoldNotesAlertPresenter.Close();
		ReleaseView();
	}

	private void OnGoldNotePurchaseCancelled(Notification n)
	{
		m_goldNotePurchaseCancelledAlertPresenter.Open();
	}

	private void OnGoldNotesUpdatingStart(Notification n)
	{
		m_goldNotesUpdatingAlertPresenter.Open();
	}

	private void OnGoldNotesUpdatingStop(Notification n)
	{
		m_goldNotesUpdatingAlertPresenter.Close();
	}

	private void OnMyGoldNotesClicked(IUIObject o)
	{
		m_whatAreGoldNotesAlertPresenter.Open();
	}

	private void OnTapJoyViewClosed(object sender, EventArgs args)
	{
		// Reloads the model; if the reload raises LoadSucceeded, OnGoldNotesUpdate renders again
		// and any new awards open an alert.
		Model.Reload();
	}
}
