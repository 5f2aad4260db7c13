public class SimpleScreenSetModel : ScreenSetModel
{
}
