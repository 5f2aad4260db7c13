public interface View
{
	void Release();
}
