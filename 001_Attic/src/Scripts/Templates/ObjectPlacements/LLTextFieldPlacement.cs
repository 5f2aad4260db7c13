public class LLTextFieldPlacement : PrefabGenericObjectPlacement<UITextField>{

}
