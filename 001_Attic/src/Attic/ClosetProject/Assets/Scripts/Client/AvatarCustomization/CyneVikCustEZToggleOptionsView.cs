/// <summary>
/// Unity view for one option row. The first read of ToggleButton wraps the toggle placement's
/// managed object in a TTUIEZToggleButton and caches it. Label reads and writes the label text.
/// Release deletes both placements and clears the cached wrapper.
/// </summary>
public class CyneVikCustEZToggleOptionsView : MBView, CyneVikCustToggleOptionsView {
	public LLStateToggleButtonPlacement m_toggleButton;
	public LLLabelPlacement m_label;

	#region CyneVikCustBodyOptionsView implementation

	private TTUIEZToggleButton m_ttToggleButton;

	public TTUIToggle ToggleButton { 
		get {
			if (m_ttToggleButton == null) {
				m_ttToggleButton = new TTUIEZToggleButton(m_toggleButton.ManagedObject);
			}
			return m_ttToggleButton;
		} 
	}

	public string Label { 
		get {
			return m_label.ManagedObject.Text;
		}

		set {
			m_label.ManagedObject.Text = value;
		}
	}

	#endregion

	public override void Release () {
		m_toggleButton.Delete();
		m_label.Delete();

		m_ttToggleButton = null;
	}
}
