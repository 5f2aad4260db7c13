public interface CyneVikCustToggleOptionsView : View {
	TTUIToggle ToggleButton { get; }

	string Label { get; set; }
}
