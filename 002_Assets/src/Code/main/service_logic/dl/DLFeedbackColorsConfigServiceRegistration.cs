/// <summary>
/// Plugs DLFeedbackColorsConfig into the generic MonoBehaviour service registration base, adding
/// nothing.
/// </summary>
public class DLFeedbackColorsConfigServiceRegistration : GenericMBServiceRegistration<DLFeedbackColorsConfig>
{

}
