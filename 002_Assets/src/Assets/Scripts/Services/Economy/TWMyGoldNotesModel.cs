public class TWMyGoldNotesModel : GenericTWCurrencyModel<TWGoldNotesService, MyGoldNotesRequest, MyGoldNotesRequest>, MyGoldNotesModel
{
	private bool m_navEnabledEarnFree;
	private bool m_navEnabledBuy;

	public bool NavEnabledEarnFree
	{
		get { return m_navEnabledEarnFree; }
		set { m_navEnabledEarnFree = value; }
	}

	public bool NavEnabledBuy
	{
		get { return m_navEnabledBuy; }
		set { m_navEnabledBuy = value; }
	}
}
