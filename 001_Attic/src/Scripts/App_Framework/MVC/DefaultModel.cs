public class DefaultModel : Model
{
}
