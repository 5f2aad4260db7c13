/*
 * Satisfies PlayHavenService with Init and MoreGames left empty.
 */
using UnityEngine;

public class PlaceholderPlayHavenService : PlayHavenService 
{
	public void Init()
	{
		//empty
	}
	
	public void MoreGames()
	{
		//empty
	}
}
