/*
 * Builds getScoresXML requests for the leaderboard and wraps the built content in
 * GetLeaderBoardRequest for parsing. Both methods send the user UUID, the song id, the difficulty
 * as the chart parameter and the region type as the locale. One can also ask for the top of the
 * board; the other adds a start offset and a row limit.
 */
using UnityEngine;

public class LeaderBoardService : MonoBehaviour {
	public static string GET_LEADER_BOARD_XML = "getScoresXML";

    public GetLeaderBoardRequest LoadLeaaderBoard(string uuid, string songId, int difficultyLevel, string regionType, bool loadTop) 
    {
        var b = new TWRequestBuilder(GET_LEADER_BOARD_XML)
            .AddParam(TWParam.UUID, uuid)
            .AddParam(TWParam.SONG_ID, songId)
            .AddParam(TWParam.CHART, difficultyLevel)
            .AddParam(TWParam.LOCALE, regionType);
        if (loadTop) {
            b.AddParam(TWParam.TOP, "true");
        }
        return new GetLeaderBoardRequest(b.Execute());
    }

    public GetLeaderBoardRequest LoadLeaaderBoardSection(string uuid, string songId, int difficultyLevel, string regionType, int start, int limit) 
    {
		
		var b = new TWRequestBuilder(GET_LEADER_BOARD_XML)
            .AddParam(TWParam.UUID, uuid)
			.AddParam(TWParam.START, start)
			.AddParam(TWParam.LIMIT, limit)
            .AddParam(TWParam.SONG_ID, songId)
            .AddParam(TWParam.CHART, difficultyLevel)
            .AddParam(TWParam.LOCALE, regionType);
        return new GetLeaderBoardRequest(b.Execute());
    }	
}
