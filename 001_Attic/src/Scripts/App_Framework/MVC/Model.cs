public interface Model
{
}
