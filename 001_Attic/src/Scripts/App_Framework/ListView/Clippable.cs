/// <summary>
/// Something drawn in a list cell that the cell clips to the
/// visible part of its list.
/// </summary>
public interface Clippable
{
}
