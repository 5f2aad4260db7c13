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
