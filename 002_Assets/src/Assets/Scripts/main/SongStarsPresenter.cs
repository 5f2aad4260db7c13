/// <summary>
/// Shows a song play's stars (0 to 5) on the stars view of its GameObject.
/// </summary>
public class SongStarsPresenter : MBGenericViewComponentPresenter<SongStarsModel, SongStarsView>
{
    public void DisplayStars(SongStarsModel stars)
    {
        Model = stars;
        Go();
    }

    public override void Bind()
    {
    }

    public override void Go()
    {
        m_view.ShowStars(Model.Stars);
    }

    public override void Unbind()
    {
    }
}
