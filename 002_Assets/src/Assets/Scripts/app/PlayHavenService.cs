/*
 * Service contract with an Init call and a call that shows more games.
 */
using UnityEngine;

public interface PlayHavenService
{
	void Init();
	void MoreGames();
}
