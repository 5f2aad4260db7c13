/*
 * Names a body part by string through the CyneVikComponentId base.
 */
using UnityEngine;

public class CyneVikPartId : CyneVikComponentId
{
	public CyneVikPartId(string name) : base(name) {}
}
