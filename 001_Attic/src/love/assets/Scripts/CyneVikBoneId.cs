/*
 * Names a bone by string through the CyneVikComponentId base.
 */
using UnityEngine;

public class CyneVikBoneId : CyneVikComponentId
{
	public CyneVikBoneId(string name) : base(name) {}
}
