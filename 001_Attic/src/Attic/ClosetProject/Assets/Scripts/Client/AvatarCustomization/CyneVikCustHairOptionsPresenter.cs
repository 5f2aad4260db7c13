/// <summary>
/// Hair version of the toggle presenter. Its labels come from Model.CurHeadHairOptions, its
/// selection from Model.CurrentHairOptionIndex, and toggle changes go to Model.SetHairOption as the
/// toggle's CurStateNum.
/// </summary>
public class CyneVikCustHairOptionsPresenter : CyneVikCustToggleOptionsPresenter {
	
	protected override void UpdateToggleOptions() {
		CyneVikHairType[] opts = Model.CurHeadHairOptions;
		for (int i = 0; i < opts.Length; i++) {
			m_view.ToggleButton.SetStateLabel(i, opts[i].DisplayName);
		}
	}
	
	protected override void SetModelToOption(int ix) {
		Model.SetHairOption(View.ToggleButton.CurStateNum);
	}
	
	protected override int ToggleNumForOptionVal {
		get {
			return Model.CurrentHairOptionIndex;
		}
	}
	
	protected override string LabelDisplayText {
		get {
			return "Hair:";
		}
	}
}
