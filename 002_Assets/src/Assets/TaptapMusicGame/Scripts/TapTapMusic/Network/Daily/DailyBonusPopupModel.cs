using System;
using System.Collections;
using UnityEngine;

public class DailyBonusPopupModel : AbstractTWSModel<DailyBonusRequest> {
	private const string DATE_FORMAT = "yyyy-MM-dd";

	private DailyBonusService m_service;

	private int m_dayEarned;
	private int[] m_goldNotesPerDay;

	public event EventHandler LastVisitedDone;

	public int DayEarned {
		get { return m_dayEarned; }
	}

	public int GetRewardForDay(int day) {
		return m_goldNotesPerDay[Mathf.Clamp(day, 0, m_goldNotesPerDay.Length - 1)];
	}

	public void SetLastVisitedDate(bool reset) {
		string date = reset ? string.Empty : DateTime.Today.AddDays(-1).ToString(DATE_FORMAT);
		StartCoroutine(DoSetLastVisitedDate(GetService().SetLastVisitedDate(AccountModel.UUID, date)));
	}

	protected override DailyBonusRequest CreateLoadRequest() {
		return GetService().GetDailyBonusReward(AccountModel.UUID);
	}

	protected override void ProcessSuccessResponse(DailyBonusRequest req) {
		m_dayEarned = req.DayEarned;
		m_goldNotesPerDay = req.GetGoldNotesForDays();
		// the balances changed on the server: load them again (a load sent before this visit is stale)
		if (req.GoldNotesTotal != -1) {
			ServiceLocator.Get.GetService<MyGoldNotesModel>().Reload();
		}
		if (req.CredTotal != -1) {
			ServiceLocator.Get.GetService<MySilverStarsModel>().Reload();
		}
	}

	protected override void DoUnload() {
		m_dayEarned = 0;
		m_goldNotesPerDay = null;
	}

	private IEnumerator DoSetLastVisitedDate(DailyBonusRequest req) {
		yield return StartCoroutine(req.Execute(this));
		if (req.IsError) {
			Debug.LogError("[" + Time.time + "] " + GetType() + "::SetLastVisitedDate error: " + req.Error);
		} else if (LastVisitedDone != null) {
			LastVisitedDone(this, EventArgs.Empty);
		}
	}

	private DailyBonusService GetService() {
		if (m_service == null) {
			m_service = gameObject.AddComponent<TWDailyBonusService>();
		}
		return m_service;
	}
}
