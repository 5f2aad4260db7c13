public class LLSpritePlacement : PrefabGenericObjectPlacement<PackedSprite>{

}
