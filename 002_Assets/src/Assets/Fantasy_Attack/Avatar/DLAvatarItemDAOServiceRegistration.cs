/*
 * Binds CyneVikItemDAO to DLAvatarItemDAO and gives each instance the factory configures the base
 * DAO passed to the constructor.
 */
using UnityEngine;

using Tutorial;


/// <summary>
/// Persistent item dao service registration factory.
/// </summary>
public class DLAvatarItemDAOServiceRegistration : FactoryServiceRegistration<CyneVikItemDAO, DLAvatarItemDAO>
{

    public DLAvatarItemDAOServiceRegistration(TTFSAvatarItemDAO baseItemDAO)
    {
		m_baseItemDAO = baseItemDAO;
    }

	#region protected methods
	
	/// <summary>
	/// Expects the created service to be a DLAvatarItemDAO, since the as-cast yields null for any
	/// other type.
	/// </summary>
	protected override object ConfigureService (object service)
	{
		(service as DLAvatarItemDAO).BaseItemDAO = m_baseItemDAO;
		return service;
	}
	
	#endregion
	
	#region private fields
	private TTFSAvatarItemDAO m_baseItemDAO;
	#endregion
}
