public interface ScreenSetModel
{
}
