/// <summary>
/// Hair-colour version of the toggle presenter. It labels one toggle state per
/// Model.HairColorOptions entry, writes the toggle's CurStateNum through Model.SetHairColorOption,
/// and selects Model.CurrentHairColorOptionIndex.
/// </summary>
public class CyneVikCustHairColorOptionsPresenter : CyneVikCustToggleOptionsPresenter {

	protected override void UpdateToggleOptions() {
		CyneVikHairColorType[] opts = Model.HairColorOptions;
		for (int i = 0; i < opts.Length; i++) {
			m_view.ToggleButton.SetStateLabel(i, opts[i].DisplayName);
		}
	}
	
	protected override void SetModelToOption(int ix) {
		Model.SetHairColorOption(View.ToggleButton.CurStateNum);
	}
	
	protected override int ToggleNumForOptionVal {
		get {
			return Model.CurrentHairColorOptionIndex;
		}
	}
	
	protected override string LabelDisplayText {
		get {
			return "Hair Color:";
		}
	}
}
