using System.Collections;

/// <summary>
/// Loads one avatar item: run LoadItem as a coroutine, then read IsError
/// and Item.
/// </summary>
public interface CyneVikItemLoader
{
	IEnumerator LoadItem();

	bool IsError { get; }

	CyneVikItem Item { get; }
}
