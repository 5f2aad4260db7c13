using UnityEngine;

/// <summary>
/// A presenter that is a component of the scene.
/// </summary>
public abstract class MBPresenter : MonoBehaviour, Presenter
{
	public abstract void Reset();

	public abstract void Bind();

	public abstract void Go();

	public abstract void Unbind();
}
