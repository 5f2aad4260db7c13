/// <summary>
/// A view that can be taken off screen for good: Delete
/// deactivates its GameObject (a pool may hand it out again).
/// </summary>
public abstract class ActivatableView : MBView, Activatable
{
	public virtual void Delete()
	{
		gameObject.SetActive(false);
	}
}
