public abstract class ActivatableView : MBView, Activatable
{
	public virtual void Delete()
	{
		gameObject.SetActive(false);
	}
}
