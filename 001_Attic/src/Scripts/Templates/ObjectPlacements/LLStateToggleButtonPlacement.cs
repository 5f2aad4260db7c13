public class LLStateToggleButtonPlacement : PrefabGenericObjectPlacement<UIStateToggleBtn>{

}
