// Stand-in for EZ GUI's IUIObject: a control that takes input.
using UnityEngine;

public interface IUIObject
{
	GameObject gameObject { get; }

	Transform transform { get; }

	// Where a touch comes in: with ptr.evt == TAP, the control acts as tapped.
	void OnInput(ref POINTER_INFO ptr);
}
