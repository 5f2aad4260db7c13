/// <summary>
/// Ad cell content that holds the clippable mesh showing the ad texture. It sets that mesh as the
/// cell background button's only child clippable and exposes the cell's presenter.
/// </summary>
public class TWFullCellAdCellView : AbstractCellViewContent
{
	public ClippableMeshView m_adContent;

	public ClippableMeshView AdContent
	{
		get
		{
			return m_adContent;
		}
	}

	public TWFullCellAdCellPresenter AdCellPresenter
	{
		get
		{
			return GetPresenter<TWFullCellAdCellPresenter>();
		}
	}

	protected override void AddClippableObjectsToCellBkg()
	{
		ContainerClippingUIListButton button = CellViewBkg.Button;
		button.ChildClippables = new Clippable[1] { m_adContent };
	}
}
