/// <summary>
/// One customization option: its label and a toggle over its choices.
/// </summary>
public interface CyneVikCustToggleOptionsView : View {
	TTUIToggle ToggleButton { get; }

	string Label { get; set; }
}
