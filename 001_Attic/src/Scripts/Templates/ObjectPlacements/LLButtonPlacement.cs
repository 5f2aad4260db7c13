public class LLButtonPlacement : PrefabGenericObjectPlacement<UIButton>{

}
