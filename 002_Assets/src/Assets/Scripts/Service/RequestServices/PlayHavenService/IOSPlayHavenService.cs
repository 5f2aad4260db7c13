/*
 * Sends PlayHaven open and content requests using a token and secret held in static fields shared
 * by all instances. SetPlayHavenKeys must run first. Until both keys are non-empty, Init and
 * MoreGames log a warning and send nothing.
 */
using UnityEngine;

public class IOSPlayHavenService : PlayHavenService
{
	private static string m_PlayHavenToken = string.Empty;
	private static string m_PlayHavenSecret = string.Empty;

	public static void SetPlayHavenKeys(string token, string secret)
	{
		m_PlayHavenToken = token;
		m_PlayHavenSecret = secret;
	}

	public void Init()
	{
		if (!IsValid()) {
			return;
		}

		PlayHaven.OpenRequest request = new PlayHaven.OpenRequest(m_PlayHavenToken, m_PlayHavenSecret);
		request.Send();
	}
	
	public void MoreGames()
	{
		if (!IsValid()) {
			return;
		}
		Debug.Log("[" + Time.time + "] - " + GetType() + "::MoreGames() - Message out.");
		// Requests content for the more_games placement with the same credentials.
		PlayHaven.ContentRequest request = new PlayHaven.ContentRequest(m_PlayHavenToken, m_PlayHavenSecret, "more_games");
		request.Send();
	}

	private bool IsValid()
	{
		if(m_PlayHavenToken == string.Empty || m_PlayHavenSecret == string.Empty) 
		{
			Debug.LogWarning("[" + Time.time + "] - " + GetType() + "::IsValid() - PlayHaven Token and Secret are not setup!");
			return false;
		}

		return true;
	}
}
