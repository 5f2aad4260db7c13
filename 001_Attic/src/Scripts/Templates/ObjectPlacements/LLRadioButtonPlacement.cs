public class LLRadioButtonPlacement : PrefabGenericObjectPlacement<UIRadioBtn>{

}
