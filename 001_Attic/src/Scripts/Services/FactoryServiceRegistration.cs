using UnityEngine;
using System;

public class FactoryServiceRegistration<RegistrationInterface, ServiceClass> : ServiceRegistration
	where RegistrationInterface : class
	where ServiceClass : class
{
	object m_service;

	public FactoryServiceRegistration()
	{
	}

	public int RegistrationGroup
	{
		get{
			return 0;
		}
	}

	public void SetServiceRegistration(ServiceLoader loader)
	{
		loader.SetServiceRegistration<RegistrationInterface>(this);
	}

	public void RegisterService(ServiceLocator toLocator)
	{
		toLocator.RegisterService<RegistrationInterface>(this);
	}

	public ServiceType GetService<ServiceType>(ServiceLocator serviceLocator)
		where ServiceType : class
	{
		if(m_service == null){
			m_service = ConfigureService(CreateService());
		}
		return (m_service as ServiceType);
	}

	protected virtual object ConfigureService(object service)
	{
		return service;
	}

	object CreateService()
	{
		if(typeof(Component).IsAssignableFrom(typeof(ServiceClass))){
			GameObject go = new GameObject(typeof(ServiceClass).Name);
			UnityEngine.Object.DontDestroyOnLoad(go);
			return go.AddComponent(typeof(ServiceClass));
		}
		return Activator.CreateInstance(typeof(ServiceClass));
	}
}
