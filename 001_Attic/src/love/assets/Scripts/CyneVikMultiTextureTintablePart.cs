/*
 * Lets a tintable part write its applied texture into extra shader texture properties as well as
 * the main texture. Subclasses supply the property names, and CyneVikSelfIllumTintablePart adds
 * _Illum.
 */
using UnityEngine;

public abstract class CyneVikMultiTextureTintablePart : CyneVikMonoTintablePart
{
	protected abstract string[] MaterialTexturePropertyNames { get; }

	protected override void SetMaterialTexture(Material m, Texture2D texture) 
	{
		m.mainTexture = texture;
		
		foreach (string propertyName in MaterialTexturePropertyNames)
		{ 
			if (m.HasProperty(propertyName))
			{
				m.SetTexture(propertyName, texture);
			} 
			else
			{
				// A material without the property is logged and skipped, and the remaining names
				// are still set.
				Debug.LogWarning("[" + Time.time + "] " + GetType() + "[" + name + "]["+PartId+"] SetMaterialTexture material does not have expected texture property '" + propertyName + "'");
			}
		}		
	}
}


public class CyneVikSelfIllumTintablePart : CyneVikMultiTextureTintablePart
{
	private static readonly string[] PROP_NAMES = { "_Illum" };

	protected override string[] MaterialTexturePropertyNames { get { return PROP_NAMES; } }
}
