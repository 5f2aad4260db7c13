public class LLRadioButtonPlacement : PrefabGenericObjectPlacement<UIRadioBtn>{

	// the buttons placed by sibling placements are one radio group, as their prefabs are set up
	protected override void ConfigureObject(object o)
	{
		UIRadioBtn button = (UIRadioBtn)o;
		button.useParentForGrouping = false;
		button.radioGroup = transform.parent.GetHashCode();
	}
}
