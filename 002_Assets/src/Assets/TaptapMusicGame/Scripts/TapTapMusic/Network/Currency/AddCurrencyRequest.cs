/// <summary>
/// A request that adds to a currency balance and answers the new balance.
/// </summary>
public interface AddCurrencyRequest {
	int Qty { get; }
}
