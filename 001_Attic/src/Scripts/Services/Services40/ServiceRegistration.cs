/// <summary>
/// A registration ties a service interface to the way its
/// implementation is had: created (factory), proxied, or
/// found on a MonoBehaviour.
/// </summary>
public interface ServiceRegistration
{
	int RegistrationGroup { get; }

	ServiceRegistration SetRegistrationGroup(int registrationGroup);

	void SetServiceRegistration(ServiceLoader loader);

	void RegisterService(ServiceLocator toLocator);

	bool UnregisterService(ServiceLocator toLocator);

	ServiceType GetService<ServiceType>(ServiceLocator serviceLocator) where ServiceType : class;
}
