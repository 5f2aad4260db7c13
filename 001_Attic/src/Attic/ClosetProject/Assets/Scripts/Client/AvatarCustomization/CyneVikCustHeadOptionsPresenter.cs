/// <summary>
/// Head version of the toggle presenter. Its labels come from Model.CurBodyHeadOptions, its
/// selection from Model.CurrentHeadOptionIndex, and toggle changes go to Model.SetHeadOption as the
/// toggle's CurStateNum.
/// </summary>
public class CyneVikCustHeadOptionsPresenter : CyneVikCustToggleOptionsPresenter {
	
	protected override void UpdateToggleOptions() {
		CyneVikHeadType[] opts = Model.CurBodyHeadOptions;
		for (int i = 0; i < opts.Length; i++) {
			m_view.ToggleButton.SetStateLabel(i, opts[i].DisplayName);
		}
	}
	
	protected override void SetModelToOption(int ix) {
		Model.SetHeadOption(View.ToggleButton.CurStateNum);
	}
	
	protected override int ToggleNumForOptionVal {
		get {
			return Model.CurrentHeadOptionIndex;
		}
	}
	
	protected override string LabelDisplayText {
		get {
			return "Head:";
		}
	}
}
