/*
 * Shows one region's rank on a button. Go activates or deactivates the view depending on whether a
 * model is set, then shows either the rank and region name or a prompt to set a location. It
 * records which of these it chose in m_launchesLocationMenu. The click handler reads that flag to
 * open either the location screen or the leaderboard, and for the leaderboard it first copies the
 * region type, song and difficulty onto the leaderboard model.
 */
using UnityEngine;

public class RegionRankButtonPresenter : MBGenericViewPlacementPresenter<RegionRankModel, RegionRankButtonView, RegionRankButtonPlacement>
{
	public override void Bind()
	{
		 m_view.Button.SetValueChangedDelegate(this.OnButtonClick);
	}

	public override void Go()
	{
		RegionRankModel model = Model;
		
		if (model == null)
		{
			m_view.gameObject.SetActiveRecursively(false);
			return;
		}
		else
		{
			m_view.gameObject.SetActiveRecursively(true);
		}
		
		TWLocationInfo loc =  ServiceLocator.Get.GetService<CurrentLocationModel>().LocationInfo;
		
		// Global ranks need no location. Any other type needs non-null location info, so a country
		// rank with no location takes the prompt branch.
		bool hasTypedLocation = model.RegionType == RegionType.GLOBAL || loc != null;
		
		if (hasTypedLocation)
		{
			m_launchesLocationMenu = false;
			// A rank of 0 or below shows the not-ranked string, while a rank of 5 shows "5".
			string rank = model.Rank <= 0 ? LStr.Get(LS_NOT_RANKED) : model.Rank.ToString();
			m_view.RankLabel.Text = rank;
			m_view.RegionNameLabel.Text = model.RegionName;
		}
		else
		{
			m_launchesLocationMenu = true;
			m_view.RankLabel.Text = "Click to set";
			m_view.RegionNameLabel.Text = "No " + LStr.RegionTypeDisplayName(model.RegionType);
		}
	}
	
	public override void Unbind()
	{
		m_view.Button.SetValueChangedDelegate(null);
	}
	
	
	
	private static string LS_NOT_RANKED = "ReportNotRankedTitle";
	
	
	
	/// <summary>
	/// Acts on the presenter's own game object rather than m_view.
	/// </summary>
	public void Hide(bool tf)
	{
		gameObject.SetActiveRecursively(!tf);
	}

	void OnButtonClick(IUIObject o)
	{
		if (m_launchesLocationMenu)
		{
			ServiceLocator.Get.GetService<AppController>().GoToPlace(LocationScreen.PLACE);
		}
		else
		{
			LeaderBoardModel model = ServiceLocator.Get.GetService<LeaderBoardModel>();
			model.SetRegionType(Model.RegionType, false);
			model.Song = Model.Song;
			model.DifficultyLevel = Model.DifficultyLevel;
			ServiceLocator.Get.GetService<AppController>().GoToPlace(LeaderBoardScreen.PLACE);
		}
	}
	
	private bool m_launchesLocationMenu;
}
