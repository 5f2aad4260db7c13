public class UIManagerServiceRegistration : GenericMBServiceRegistration<UIManager>
{
}
