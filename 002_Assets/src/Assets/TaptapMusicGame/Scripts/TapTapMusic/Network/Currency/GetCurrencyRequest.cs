public interface GetCurrencyRequest {
	int Qty { get; }
}
