/// <summary>
/// Builds the server requests for a currency balance: get it, or add to it.
/// </summary>
public interface CurrencyService<GetRequestType, AddRequestType> {
	GetRequestType RequestMyQty(string uuid);

	AddRequestType AddQty(string uuid, int qty);
}
