/// <summary>
/// View for a rank button that exposes its button and two labels. Reset does nothing, and the view
/// reports its presenter as parent.
/// </summary>
public class RegionRankButtonView : MBView
{
	public UIButton Button
	{
		get { return m_button; }
	}
	public SpriteText RegionNameLabel
	{
		get { return m_regionNameLabel; }
	}
	public SpriteText RankLabel
	{
		get { return m_rankLabel; }
	}
	
	public override void Reset() {}

	public UIButton m_button;
	public SpriteText m_regionNameLabel;
	public SpriteText m_rankLabel;
	
	protected override bool PresenterIsParent
	{
		get { return true; }
	}
}
