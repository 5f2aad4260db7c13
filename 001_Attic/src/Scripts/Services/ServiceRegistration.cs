public interface ServiceRegistration
{
	int RegistrationGroup { get; }

	void SetServiceRegistration(ServiceLoader loader);

	void RegisterService(ServiceLocator toLocator);

	ServiceType GetService<ServiceType>(ServiceLocator serviceLocator) where ServiceType : class;
}
