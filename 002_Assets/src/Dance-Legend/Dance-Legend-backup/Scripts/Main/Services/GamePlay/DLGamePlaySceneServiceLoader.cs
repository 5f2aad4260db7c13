/*
 * After the base registrations, binds DLGamePlayModel to itself for the gameplay scene.
 */
using UnityEngine;

public class DLGamePlaySceneServiceLoader : ServiceLoader
{
	#region overrides
	protected override void DoSetFactoryServiceRegistrations()
	{
		base.DoSetFactoryServiceRegistrations();

		new FactoryServiceRegistration<DLGamePlayModel, DLGamePlayModel>()
			.SetServiceRegistration(this);
	}
	#endregion
}
