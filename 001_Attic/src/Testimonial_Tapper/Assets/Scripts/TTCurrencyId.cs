public class TTCurrencyId {
	string m_typeId;
	string m_displayName;

	public TTCurrencyId(string typeId, string displayName) {
		m_typeId = typeId;
		m_displayName = displayName;
	}

	public string TypeId {
		get{
			return m_typeId;
		}
	}

	public string DisplayName {
		get{
			return m_displayName;
		}
	}

	public override bool Equals(object obj) {
		TTCurrencyId other = obj as TTCurrencyId;
		return other != null && other.m_typeId == m_typeId;
	}

	public override int GetHashCode() {
		return m_typeId == null ? 0 : m_typeId.GetHashCode();
	}

	public override string ToString() {
		return m_typeId;
	}
}
