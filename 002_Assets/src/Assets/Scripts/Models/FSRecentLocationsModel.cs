/*
 * Keeps a most-recent-first list of locations, persisted as a JSON array in PlayerPrefs. Loading
 * reads the stored list at the end of the frame and then reports success. AddLocation puts a
 * location at the front and rewrites the stored JSON each time, loading the list itself if the
 * model was never loaded or was unloaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

public class FSRecentLocationsModel : AbstractCoLoadableModel, RecentLocationsModel
{
	private static string PROP_RECENT_LOCATIONS = "_recent_locations_";
	
	private List<TWLocationInfo> m_recentLocations;
	
	public List<TWLocationInfo> RecentLocations
	{
		get { return m_recentLocations; }
	}

	protected override IEnumerator DoLoadCoroutine()
	{
		yield return new WaitForEndOfFrame();
		
		m_recentLocations = LoadLocationsList();
		
		this.LoadSuccess();
	}
	
	public void AddLocation(TWLocationInfo location)
	{
		if(location == null) return;
		
		// Only AddLocation takes this lock; the load coroutine and DoUnload assign the list
		// without it.
		lock (this)
		{
			if(m_recentLocations == null)
			{
				m_recentLocations = LoadLocationsList();
			}
			
			//first delete all equals entries
			for ( int i = m_recentLocations.Count - 1; i >= 0; i-- )
			{
				// Uses TWLocationInfo.Equals, so a re-added location ends up once, at index 0;
				// null entries are dropped on the same pass.
				if(m_recentLocations[i] == null || m_recentLocations[i].Equals(location))
				{
					m_recentLocations.RemoveAt(i);
				}
			}
			
			//now add in the new location at the top of the list.
			m_recentLocations.Insert(0, location);
			
			//now save the list.
			string recentLocationsJson = JsonUtil.ToJsonArray(m_recentLocations);
			PlayerPrefs.SetString(PROP_RECENT_LOCATIONS, recentLocationsJson);
		}
	}

	private List<TWLocationInfo> LoadLocationsList()
	{
		// Never returns null: a missing or unparsable value, or any exception while mapping, ends
		// as an empty list with the message only logged.
		List<TWLocationInfo> locationsList = null;
		try
		{
			string locationsJson = PlayerPrefs.GetString(PROP_RECENT_LOCATIONS);
			if(locationsJson != null)
			{
				locationsList = JsonMapper.ToObject<List<TWLocationInfo>>(locationsJson);
				
				//clear out any null objects
				if(locationsList != null && locationsList.Count > 0)
				{
					for(int i = locationsList.Count - 1; i >= 0; i--)
					{
						if(locationsList[i] == null)
						{
							locationsList.RemoveAt(i);
						}
					}
				}
			}
		}
		catch(Exception e)
		{
			Debug.Log(e.Message, this);
		}
		
		if(locationsList == null)
		{
			locationsList = new List<TWLocationInfo>();
		}
		
		return locationsList;
	}
	
	protected override void DoUnload()
	{
		m_recentLocations = null;
	}
}
