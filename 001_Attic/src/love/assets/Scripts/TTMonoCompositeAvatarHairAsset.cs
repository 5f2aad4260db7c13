/**
*	Implements a composite avatar hair asset by finding CyneVikPart components in descendant
*	transforms.
*
*	Scene structure:
*	
*	MyMonoCompositeAvatarHairAsset
*		|_ TTMonoCompositeAvatarHairAsset
*		|_ MySkinnablePart0
*		|_ MySkinnablePart1
*		|_ ...
*/
public class TTMonoCompositeAvatarHairAsset : CyneVikMonoPartsAsset, TTCompositeAvatarHairAsset, CyneVikPartsAsset
{
}
