using UnityEngine;

/// <summary>
/// The editor's part for the avatar screens' placements: the settings of the EZ GUI prefab each one
/// places (a placement here makes its object anew after a Delete, so the settings go with it).
/// </summary>
public class HostRadioButtonPlacement : LLRadioButtonPlacement
{
	// the tabs of one bar are one radio group, though each sits under its own placement
	public int m_radioGroup;

	protected override void ConfigureObject(object o)
	{
		UIRadioBtn radioBtn = (UIRadioBtn)o;
		radioBtn.useParentForGrouping = false;
		radioBtn.radioGroup = m_radioGroup;
	}
}

public class HostStateToggleButtonPlacement : LLStateToggleButtonPlacement
{
	public int m_stateCount = 2;

	protected override void ConfigureObject(object o)
	{
		((UIStateToggleBtn)o).stateCount = m_stateCount;
	}
}
