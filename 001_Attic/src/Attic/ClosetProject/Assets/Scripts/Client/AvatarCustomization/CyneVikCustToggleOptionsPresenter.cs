/*
 * Shared base for the avatar option rows, linking one model field to one multi-state toggle. Bind
 * subscribes to the model's ConfigUpdated event, and Go sets the label, refreshes, enables the
 * toggle and subscribes to its ValueUpdated. A user change flows through OnToggleValueChanged into
 * SetModelToOption. A model change flows through UpdateDisplay, which rebuilds the labels and then
 * syncs the selection. Unbind removes both handlers and releases the view.
 */
using System;
using UnityEngine;

public abstract class CyneVikCustToggleOptionsPresenter : MBGenericViewComponentPresenter<CyneVikModel, CyneVikCustToggleOptionsView>
{
	public override void Bind () {
		Model.ConfigUpdated += OnConfigUpdated;
	}

	/// <summary>
	/// Model may already be null here, so the model unsubscribe is guarded. View is not guarded.
	/// </summary>
	public override void Unbind () {
		if (Model != null) {
			Model.ConfigUpdated -= OnConfigUpdated;
		}
		View.ToggleButton.ValueUpdated -= OnToggleValueChanged;
		View.Release();
	}

	public void InitWith(CyneVikModel model, CyneVikCustPresenter screenPresenter) {
		GoWith(model);
	}

	private void OnConfigUpdated(object sender, EventArgs args) {
		UpdateDisplay();
	}

	public override void Go () {
		m_view.Label = LabelDisplayText;
		UpdateDisplay();
		EnableControls(true);
		m_view.ToggleButton.ValueUpdated += OnToggleValueChanged;
	}

	/// <summary>
	/// Labels are set before the selection so that the selected state's text matches the current
	/// option list.
	/// </summary>
	public void UpdateDisplay() {
		UpdateToggleOptions();
		UpdateToggleSelection();
	}

	protected void OnToggleValueChanged(object sender, System.EventArgs args) {
		SetModelToOption(View.ToggleButton.CurStateNum);
	}

	public void EnableControls(bool tf) {
		m_view.ToggleButton.ControlEnabled = tf;
	}

	protected virtual void ApplyToggleValueToModel() {
	
	}

	protected virtual void SetModelToOption(int toggleIndex) {
		
	}

	// Subclasses must know how to set the options on their options views
	protected abstract void UpdateToggleOptions();

	/// <summary>
	/// Only acts when the toggle differs from the model index. The index is clamped, so with 3
	/// states a model index of 5 selects state 2 and -1 selects state 0. The controls end up
	/// enabled afterward even if they were disabled before.
	/// </summary>
	protected void UpdateToggleSelection() {
		int newNum = ToggleNumForOptionVal;
		TTUIToggle toggle = m_view.ToggleButton;
		if (toggle.CurStateNum != newNum) {
			EnableControls(false);
			toggle.SetToggleState(Mathf.Clamp(newNum, 0, toggle.NumStates-1), true);
			EnableControls(true);
		}
	}	
	
	// Subclasses must know how to find their toggle num
	protected abstract int ToggleNumForOptionVal { get; }

	protected abstract string LabelDisplayText {
		get;
	}
}
