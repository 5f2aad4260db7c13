public interface CurrencyService<GetRequestType, AddRequestType> {
	GetRequestType RequestMyQty(string uuid);

	AddRequestType AddQty(string uuid, int qty);
}
