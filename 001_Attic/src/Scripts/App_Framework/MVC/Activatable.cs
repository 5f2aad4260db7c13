public interface Activatable
{
	void Delete();
}
