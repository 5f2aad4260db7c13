using System.Collections;

/// <summary>
/// A model that loads in a coroutine another one can wait on.
/// </summary>
public interface CoLoadableModel
{
	IEnumerator LoadCoroutine();
}
