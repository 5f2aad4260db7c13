using System.Collections;

public interface CoLoadableModel
{
	IEnumerator LoadCoroutine();
}
