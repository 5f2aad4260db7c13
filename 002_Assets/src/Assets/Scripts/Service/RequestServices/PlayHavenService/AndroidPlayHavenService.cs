/*
 * Implements PlayHavenService on Android with Init and MoreGames both empty.
 */
using UnityEngine;

public class AndroidPlayHavenService : PlayHavenService 
{
	public void Init()
	{
	}
	
	public void MoreGames()
	{
	}
}
