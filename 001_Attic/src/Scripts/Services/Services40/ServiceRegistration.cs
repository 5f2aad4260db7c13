public interface ServiceRegistration
{
	int RegistrationGroup { get; }

	ServiceRegistration SetRegistrationGroup(int registrationGroup);

	void SetServiceRegistration(ServiceLoader loader);

	void RegisterService(ServiceLocator toLocator);

	bool UnregisterService(ServiceLocator toLocator);

	ServiceType GetService<ServiceType>(ServiceLocator serviceLocator) where ServiceType : class;
}
