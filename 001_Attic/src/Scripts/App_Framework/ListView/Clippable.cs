public interface Clippable
{
}
