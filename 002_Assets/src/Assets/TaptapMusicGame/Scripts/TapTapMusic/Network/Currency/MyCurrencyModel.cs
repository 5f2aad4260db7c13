public interface MyCurrencyModel {
	int Qty { get; }

	int UnackedAwardQty { get; }

	bool IsFirstRunAward { get; }

	bool IsExpired { get; }

	void AddQty(int qty);

	void AckAward();

	void UpdateQty(int newQty, bool notify);

	void StartPolling(bool immediate);

	void StopPolling();
}
