/// <summary>
/// A request that answers a currency balance.
/// </summary>
public interface GetCurrencyRequest {
	int Qty { get; }
}
