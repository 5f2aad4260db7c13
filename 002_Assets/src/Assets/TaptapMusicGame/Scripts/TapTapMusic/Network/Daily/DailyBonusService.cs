/*
 * Abstract component whose subclasses build daily bonus fetch and last-visit requests.
 */
using UnityEngine;

public abstract class DailyBonusService : MonoBehaviour {
	
	public abstract DailyBonusRequest GetDailyBonusReward(string uuid);

    public abstract DailyBonusRequest SetLastVisitedDate(string uuid, string date);
	
}
