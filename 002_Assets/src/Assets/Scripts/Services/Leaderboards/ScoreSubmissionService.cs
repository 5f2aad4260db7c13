/*
 * Sends a score for one song and difficulty to the setScoreXML call and returns a request that
 * parses per-region ranks.
 */
using QuameVio.Service;
using UnityEngine;


public class ScoreSubmissionService : MonoBehaviour {
    public static string SET_SCORE_XML = "setScoreXML";
	
	public ScoreSubmissionRequest SubmitScore(string uuid, string songId, int difficultyLevel, int score)
    {
        // The difficulty level is sent under the CHART parameter.
        TWRequestBuilder builder = new TWRequestBuilder(SET_SCORE_XML)
            .AddParam(TWParam.UUID, uuid)
            .AddParam(TWParam.SONG_ID, songId)
            .AddParam(TWParam.CHART, difficultyLevel)
            .AddParam(TWParam.SCORE, score);
		
        return new ScoreSubmissionRequest( builder.Execute() );
	}
}
