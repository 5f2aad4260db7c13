// Stand-in for EZ GUI's IUIObject: a control that takes input and reports value changes.
using UnityEngine;

public interface IUIObject
{
	bool controlIsEnabled { get; set; }

	GameObject gameObject { get; }

	Transform transform { get; }

	void OnInput(ref POINTER_INFO ptr);

	void SetValueChangedDelegate(EZValueChangedDelegate del);

	void AddValueChangedDelegate(EZValueChangedDelegate del);

	void RemoveValueChangedDelegate(EZValueChangedDelegate del);

	void SetInputDelegate(EZInputDelegate del);

	void AddInputDelegate(EZInputDelegate del);

	void RemoveInputDelegate(EZInputDelegate del);
}
