using UnityEngine;

/// <summary>
/// SongLibraryModel service registration.
/// </summary>
public class SongLibraryModelServiceRegistration : GenericMBServiceRegistration<SongLibraryModel>
{
	//empty
}
