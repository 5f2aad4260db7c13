using UnityEngine;

public abstract class MBPresenter : MonoBehaviour, Presenter
{
	public abstract void Reset();

	public abstract void Bind();

	public abstract void Go();

	public abstract void Unbind();
}
