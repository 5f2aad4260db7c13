/// <summary>
/// Says which items to keep.
/// </summary>
public interface TTFilter<T> {
	bool Accept(T item);
}
