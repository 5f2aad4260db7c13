/// <summary>
/// Builds daily bonus requests: homeScreen with the account UUID, and setLastVisited with the UUID
/// and a date. Both replies are parsed by DailyBonusRequest, so the same fields are read from
/// either response.
/// </summary>
public class TWDailyBonusService : DailyBonusService {
	
	private const string GET_DAILY_BONUS_REWARD = "homeScreen";
	
	private const string SET_LAST_VISITED = "setLastVisited";
	
	public override DailyBonusRequest GetDailyBonusReward(string uuid) {
		TWRequestBuilder builder = new TWRequestBuilder(GET_DAILY_BONUS_REWARD)
			.AddParam(TWParam.UUID, uuid);

		return new DailyBonusRequest(builder.Execute());
	}

	public override DailyBonusRequest SetLastVisitedDate(string uuid, string date) {
		TWRequestBuilder builder = new TWRequestBuilder(SET_LAST_VISITED)
			.AddParam(TWParam.UUID, uuid)
			.AddParam(TWParam.DATE, date);

		return new DailyBonusRequest(builder.Execute());
	}
}
