/**
 * Combines CyneVikMonoTintAsset and CyneVikTintedSkinAsset functionality
 */
 
public class CyneVikMonoTintedSkinAsset : CyneVikMonoTintAsset, CyneVikTintAsset, CyneVikTintedSkinAsset
{
}
