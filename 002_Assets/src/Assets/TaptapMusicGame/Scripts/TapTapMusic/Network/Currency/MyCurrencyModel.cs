/// <summary>
/// The player's balance of one currency on the server: loaded, polled, added to,
/// and the part of a rise not yet shown to the player (the award).
/// </summary>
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
