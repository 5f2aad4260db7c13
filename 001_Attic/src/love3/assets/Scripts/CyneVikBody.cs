/// <summary>
/// The avatar's body: its parts.
/// </summary>
public interface CyneVikBody
{
	CyneVikPart GetPart(CyneVikPartId partId);
}
