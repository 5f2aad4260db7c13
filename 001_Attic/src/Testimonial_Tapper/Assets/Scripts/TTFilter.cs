public interface TTFilter<T> {
	bool Accept(T item);
}
