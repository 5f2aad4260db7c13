public class TTCurrencyQty {
	TTCurrencyId m_currencyId;
	int m_qty;

	public TTCurrencyQty(TTCurrencyId currencyId, int qty) {
		m_currencyId = currencyId;
		m_qty = qty;
	}

	public TTCurrencyId CurrencyId {
		get{
			return m_currencyId;
		}
	}

	public int Qty {
		get{
			return m_qty;
		}
	}

	public override string ToString() {
		return m_qty + " " + m_currencyId;
	}
}
