using UnityEngine;
using System;
using System.Collections.Generic;

public class ServiceLoader : MonoBehaviour
{
	List<Type> m_order = new List<Type>();
	Dictionary<Type, ServiceRegistration> m_registrations = new Dictionary<Type, ServiceRegistration>();
	bool m_loaded = false;

	protected virtual void Awake()
	{
		LoadServices();
	}

	public void LoadServices()
	{
		if(m_loaded){
			return;
		}
		m_loaded = true;
		foreach(MBServiceRegistration mbReg in FindObjectsOfType(typeof(MBServiceRegistration))){
			mbReg.SetServiceRegistration(this);
		}
		DoSetFactoryServiceRegistrations();

		List<ServiceRegistration> regs = new List<ServiceRegistration>();
		foreach(Type t in m_order){
			regs.Add(m_registrations[t]);
		}
		regs.Sort(new SortServiceRegistrationsByGroup());
		foreach(ServiceRegistration reg in regs){
			reg.RegisterService(ServiceLocator.Get);
		}
		Debug.Log("[" + Time.time + "] " + GetType() + "::LoadServices registered " + regs.Count + " services");
	}

	public void SetServiceRegistration<RegistrationInterface>(ServiceRegistration registration)
	{
		if(!m_registrations.ContainsKey(typeof(RegistrationInterface))){
			m_order.Add(typeof(RegistrationInterface));
		}
		m_registrations[typeof(RegistrationInterface)] = registration;
	}

	protected virtual void DoSetFactoryServiceRegistrations()
	{
	}
}
