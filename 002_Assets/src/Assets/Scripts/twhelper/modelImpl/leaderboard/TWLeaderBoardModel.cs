/*
 * Holds a window of leaderboard rows for one song, difficulty and region. A load first makes sure
 * StoreModel is loaded, then fetches the board, or its top when LoadTopList set m_loadTop.
 * AddMoreAbove and AddMoreBelow splice PageSize-row pages onto either end. Changing song,
 * difficulty or region calls Reset, which drops the rows and marks the model unloaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TWLeaderBoardModel : AbstractTWSModel<GetLeaderBoardRequest>, LeaderBoardModel {
	
	/// <summary>
	/// Order matters: SetRegionIx and CurRegionIx index into this array, with 0 as global and 3 as
	/// city.
	/// </summary>
	static string[] REGION_TYPES = { RegionType.GLOBAL, RegionType.COUNTRY, RegionType.REGION, RegionType.CITY };
	
	public string[] RegionTypes {
		get {
			return REGION_TYPES;
		}
	}

	/// <summary>
	/// A type not in RegionTypes is ignored, so the current region and rows stay as they are.
	/// </summary>
	public void SetRegionType(string type, bool reload) {
		if (CurRegionType != type) {
			var N = RegionTypes.Length;
			for (var i = 0; i < N; i++) {
				var rt = RegionTypes[i];
				if (type == rt) {
					SetRegionIx(i, reload);
					break;
				}
			}
		}
	}
	
	public void SetRegionIx(int ix, bool reload) {
		if (m_curRegionIx != ix) {
			Reset();
			// The equality check above uses the unclamped value, so SetRegionIx(7) at index 3
			// still resets and then clamps back to 3.
			m_curRegionIx = Mathf.Clamp(ix, 0, RegionTypes.Length-1);
			if (reload) {
				Load();
			}
		}
	}
	
	public string CurRegionType {
		get {
			return RegionTypes[Mathf.Clamp(m_curRegionIx, 0, RegionTypes.Length-1)];
		}
	}

	public int CurRegionIx {
		get {
			return m_curRegionIx;
		}
	}
	
	public int PageSize {
		get {
			return m_pageSize;
		}
	}
	
	public int RankOfFirstItem {
		get {
			if (m_scores == null || m_scores.Count == 0) {
				return -1;
			}

			return m_scores[0].Rank;
		}
	}

	public int RankOfLastItem {
		get {
			if (m_scores == null || m_scores.Count == 0) {
				return -1;
			}

			return m_scores[m_scores.Count-1].Rank;
		}
	}

	public int RankOfPlayerItem {
		get {
			var ix = PlayerItemIndex;
			if (ix == -1) {
				return -1;
			}
			return m_scores[ix].Rank;
		}
	}
	
	public bool MoreAbove {
		get {
			if (m_scores == null || m_scores.Count == 0) {
				return false;
			}
			
			return m_scores[0].Rank != 1;
		}
	}
	
	public bool MoreBelow {
		get {
			if (m_scores == null || m_scores.Count == 0) {
				return false;
			}
			return m_nextStartBelow > 0;
		}
	}
	
	public int NumItems {
		get {
			return m_scores != null ? m_scores.Count : 0;
		}
	}
	
	public int PlayerItemIndex {
		get {
			if (m_scores == null || m_scores.Count == 0) {
				return -1;
			}
			// Linear scan for the first row whose UUID matches the signed-in account; -1 when no
			// row matches.
			var playerUuid = AccountModel.UUID;
			var N = m_scores.Count;
			for (var i = 0; i < N; i++) {
				var s = m_scores[i];
				if (s.UUID == playerUuid) {
					return i;
				}
			}
			return -1;
		}
	}
	
	public SongModel Song {
		get {
			return m_song;
		}
		set {
			if (m_song != null && m_song.Id != value.Id) {
				Reset();
			}
			m_song = value;
		}
	}
	
	public DifficultyLevelModel DifficultyLevel {
		get {
			return m_difficultyLevel;
		}
		set {
			if (m_difficultyLevel != null && m_difficultyLevel.DifficultyLevel != value.DifficultyLevel) {
				Reset();
			}
			m_difficultyLevel = value;
		}
	}
	
	public List<LeaderBoardScore> Scores {
		get {
			return m_scores;
		}
	}
	
	public int ScrollToItemIndex {
		get {
			return m_scrollToItemIx;
		}
	}
	
	bool m_loadTop = false;
	int m_scrollToItemIx = 0;
	List<LeaderBoardScore> m_scores;

	SongModel m_song;
	DifficultyLevelModel m_difficultyLevel;
	int m_curRegionIx = 0;
	int m_nextStartBelow = 0;
	int m_pageSize = 50;
	
	#region Operations
	
	public void AddMoreAbove() {
		StartCoroutine(DoAddPage(true));
	}
	
	public void AddMoreBelow() {
		StartCoroutine(DoAddPage(false));
	}
	
	public IEnumerator DoAddPage(bool above) {
		int start = 0;
		int limit = PageSize;
		if (above) {
			var playerItemIx = PlayerItemIndex;
			if (playerItemIx >= 0) {
				// A negative multiple of PageSize based on the player's row. Index 10 gives
				// ceil(0.2) = 1 and start -50, index 60 gives -100, and index 0 or no player row
				// gives 0.
				start = Mathf.CeilToInt(playerItemIx / (float) PageSize) * - PageSize;
			}
			var numLoading = Mathf.Min(RankOfFirstItem, limit);
			// Scroll just past the rows added on top: first rank 31 with limit 50 scrolls to 32,
			// and an empty list gives -1 and scrolls to 0.
			m_scrollToItemIx = numLoading + 1;
		}
		else {
			start = m_nextStartBelow;
			m_scrollToItemIx = NumItems - 1;
		}
		
		var req = ServiceLocator.Get.GetService<LeaderBoardService>().LoadLeaaderBoardSection(AccountModel.UUID, Song.Id, DifficultyLevel.DifficultyLevel, CurRegionType, start, limit);
		yield return StartCoroutine(req.Execute(this));
		if (req.IsError) {
			Debug.LogError("LeaderBoardModel: Error loading additional page: above=" + above + ", error=" + req.Error);
		}
		else {
			if (m_scores == null) {
				m_scores = req.Scores;
			}
			else if (above) {
				m_scores.InsertRange(0, req.Scores);
			}
			else {
				// Adjust or disabled below flag
				if (req.Scores.Count < limit) {
					m_nextStartBelow = -1;
				}
				else {
					m_nextStartBelow += PageSize;
				}
				m_scores.AddRange(req.Scores);
			}
			LoadSuccess();
		}
		
	}
	
	#endregion
	
	#region LoadableModel
	public void Reset() {
		m_scores = null;
		// Clearing m_loadTop here is why LoadTopList must set it after calling Reset.
		m_loadTop = false;
		m_scrollToItemIx = 0;
		Unloaded();
	}
	
	protected override IEnumerator DoLoadCoroutine()
	{
		if (!ServiceLocator.Get.GetService<StoreModel>().IsLoaded) {
			yield return StartCoroutine(ServiceLocator.Get.GetService<StoreModel>().LoadCoroutine());
		}
		
		// Resets the below offset before the base class runs the request and
		// ProcessSuccessResponse.
		m_nextStartBelow = PageSize;
		yield return StartCoroutine(base.DoLoadCoroutine());
	}
	
	protected override GetLeaderBoardRequest CreateLoadRequest() {
		var req = ServiceLocator.Get.GetService<LeaderBoardService>().LoadLeaaderBoard(AccountModel.UUID, Song.Id, DifficultyLevel.DifficultyLevel, CurRegionType, m_loadTop);
		// One request consumes the top flag, so later reloads fetch the normal board.
		m_loadTop = false;
		return req;
	}
	
	public void LoadTopList() {
		Reset();
		m_loadTop = true;
		Load();
	}
	
	protected override void ProcessSuccessResponse(GetLeaderBoardRequest req)
	{
		m_scores = req.Scores;
		// A missing player gives -1, which is clamped to 0, so the view starts at the first row.
		m_scrollToItemIx = Mathf.Clamp(PlayerItemIndex, 0, NumItems);
	}
	
	protected override void DoUnload()
	{
		Reset();
	}
	#endregion
}
