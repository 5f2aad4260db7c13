/// <summary>
/// Registers StringFilesLocalizationService as the LocalizationService and overrides its resource
/// paths only when SetStringFileResourcePaths was given non-null paths. The setter returns this, so
/// calls can be chained.
/// </summary>
public class StringFilesLocalizationServiceRegistration : FactoryServiceRegistration<LocalizationService, StringFilesLocalizationService>
{
	string[] m_stringFileResourcePaths = null;
	
	protected override object ConfigureService(object service)
	{
		if (m_stringFileResourcePaths != null) {
			(service as StringFilesLocalizationService).StringFileResourcePaths = m_stringFileResourcePaths;
		}
		return service;
	}
	
	public StringFilesLocalizationServiceRegistration SetStringFileResourcePaths(string[] s) {
		m_stringFileResourcePaths = s;
		return this;
	}
}
