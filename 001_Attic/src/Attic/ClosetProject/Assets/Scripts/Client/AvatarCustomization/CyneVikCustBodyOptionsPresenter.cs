/// <summary>
/// Body-type version of the toggle presenter. It labels one toggle state per Model.BodyOptions
/// entry, sends the toggle's CurStateNum to Model.SetBodyOption, and selects
/// Model.CurrentBodyOptionIndex.
/// </summary>
public class CyneVikCustBodyOptionsPresenter : CyneVikCustToggleOptionsPresenter {

	protected override void UpdateToggleOptions() {
		CyneVikBodyType[] opts = Model.BodyOptions;
		for (int i = 0; i < opts.Length; i++) {
			m_view.ToggleButton.SetStateLabel(i, opts[i].DisplayName);
		}
	}
	protected override void SetModelToOption(int ix) {
		Model.SetBodyOption(View.ToggleButton.CurStateNum);
	}

	protected override int ToggleNumForOptionVal {
		get {
			return Model.CurrentBodyOptionIndex;
		}
	}
	
	protected override string LabelDisplayText {
		get {
			return "Gender:";
		}
	}
}
