public interface CyneVikBody
{
	CyneVikPart GetPart(CyneVikPartId partId);
}
