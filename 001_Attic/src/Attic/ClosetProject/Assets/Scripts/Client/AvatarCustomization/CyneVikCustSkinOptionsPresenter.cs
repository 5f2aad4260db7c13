/// <summary>
/// Skin-tone version of the toggle presenter. It labels one toggle state per Model.SkinOptions
/// entry, writes the toggle's CurStateNum through Model.SetSkinOption, and selects
/// Model.CurrentSkinOptionIndex.
/// </summary>
public class CyneVikCustSkinOptionsPresenter : CyneVikCustToggleOptionsPresenter {
	
	protected override void UpdateToggleOptions() {
		CyneVikSkinType[] opts = Model.SkinOptions;
		for (int i = 0; i < opts.Length; i++) {
			m_view.ToggleButton.SetStateLabel(i, opts[i].DisplayName);
		}
	}
	
	protected override void SetModelToOption(int ix) {
		Model.SetSkinOption(View.ToggleButton.CurStateNum);
	}
	
	protected override int ToggleNumForOptionVal {
		get {
			return Model.CurrentSkinOptionIndex;
		}
	}
	
	protected override string LabelDisplayText {
		get {
			return "Skin Tone:";
		}
	}
}
