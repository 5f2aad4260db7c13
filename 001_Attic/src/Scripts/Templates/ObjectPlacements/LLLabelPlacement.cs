public class LLLabelPlacement : PrefabGenericObjectPlacement<SpriteText>{

}
