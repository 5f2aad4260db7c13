/**
*	Implements a composite avatar head asset by finding CyneVikPart components in descendant
*	transforms.
*
*	Scene structure:
*	
*	MyMonoCompositeAvatarHeadAsset
*		|_ TTMonoCompositeAvatarHeadAsset
*		|_ MySkinnablePart0
*		|_ MySkinnablePart1
*		|_ ...
*/
public class TTMonoCompositeAvatarHeadAsset : CyneVikMonoPartsAsset, TTCompositeAvatarHeadAsset, CyneVikPartsAsset
{
}
