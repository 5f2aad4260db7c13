using System.Collections;

public interface CyneVikItemLoader
{
	IEnumerator LoadItem();

	bool IsError { get; }

	CyneVikItem Item { get; }
}
