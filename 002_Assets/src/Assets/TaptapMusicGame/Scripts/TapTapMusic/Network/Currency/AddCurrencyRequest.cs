public interface AddCurrencyRequest {
	int Qty { get; }
}
