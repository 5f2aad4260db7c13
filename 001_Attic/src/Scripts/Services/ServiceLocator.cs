using System;
using System.Collections.Generic;

public class ServiceLocator
{
	static ServiceLocator s_instance = new ServiceLocator();
	Dictionary<Type, ServiceRegistration> m_registrations = new Dictionary<Type, ServiceRegistration>();

	public static ServiceLocator Get
	{
		get{
			return s_instance;
		}
	}

	public void RegisterService<RegistrationInterface>(ServiceRegistration registration)
	{
		m_registrations[typeof(RegistrationInterface)] = registration;
	}

	public bool UnregisterService<RegistrationInterface>()
	{
		return m_registrations.Remove(typeof(RegistrationInterface));
	}

	public ServiceType GetService<ServiceType>() where ServiceType : class
	{
		ServiceRegistration registration;
		if(!m_registrations.TryGetValue(typeof(ServiceType), out registration)){
			return null;
		}
		return registration.GetService<ServiceType>(this);
	}
}
