/// <summary>
/// Registers the scene's EZ GUI UIManager, which DLUIManager looks up.
/// </summary>
public class UIManagerServiceRegistration : GenericMBServiceRegistration<UIManager>
{
}
