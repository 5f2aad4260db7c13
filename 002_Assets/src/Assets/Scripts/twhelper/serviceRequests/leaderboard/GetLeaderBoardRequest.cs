/*
 * Parses a leaderboard XML response into a list of LeaderBoardScore. Each result element becomes
 * one score, filled from its rank, score, uuid, user and score_date elements as they close, then
 * checked for a positive score and a player name. Scores returns an empty list rather than null
 * when nothing was mapped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GetLeaderBoardRequest : TWMonoXmlObjectServiceRequest<List<LeaderBoardScore>> {

	public GetLeaderBoardRequest(QuameVio.Service.ServiceRequestContent req) : base(req)
	{
		// The object mapper handles one result element, and the list mapper wraps it to collect
		// every result.
		LeaderBoardScoreXmlObjectMapper extMapper = new LeaderBoardScoreXmlObjectMapper(ELEM_RESULT);
		GenericMonoXmlListMapper<LeaderBoardScore> myMapper = new GenericMonoXmlListMapper<LeaderBoardScore>(extMapper);
		SetMapper(myMapper);
	}

	internal class LeaderBoardScoreXmlObjectMapper : GenericMonoXmlObjectMapper<LeaderBoardScore> {
		public LeaderBoardScoreXmlObjectMapper(string elemName) : base(elemName) {}
		public override bool IsMappedObectValid(out string error)
		{
			if (!base.IsMappedObectValid(out error)) {
				return false;
			}
			LeaderBoardScore item = CurMappedObject;
			if (item == null) {
				error = "Score is null";
				return false;
			}
			// An absent or unparsable score is read as 0 and so fails this check.
			if (item.Score <= 0) {
				error = "Score must be positive";
				return false;
			}
			if (item.PlayerName == null) {
				error = "Score must have a player name";
				return false;
			}
			error = null;
			return true;
		}

		protected override void DoSelfOnEndElement (string name)
		{
			LeaderBoardScore curScore = CurMappedObject;
		    if (name == ELEM_RANK) {
				curScore.Rank = TWUtils.ParseInt(GetElementContent(), 0);
		    } else if (name == ELEM_SCORE) {
				curScore.Score = TWUtils.ParseInt(GetElementContent(), 0);
		    } else if (name == ELEM_UUID) {
				curScore.UUID = GetElementContent();
		    } else if (name == ELEM_USER) {
                curScore.PlayerName = GetElementContent();
            } else if (name == ELEM_SCORE_DATE) {
                // An unparsable date falls back to the local time at parsing.
                curScore.ScoreDate = TWUtils.ParseDateTime(GetElementContent(), DateTime.Now);
            }
		}
	}

	static string ELEM_RESULT = "result";
	static string ELEM_RANK = "rank";
    static string ELEM_UUID = "uuid";
	static string ELEM_SCORE = "score";
	static string ELEM_USER = "user";
    static string ELEM_SCORE_DATE = "score_date";

	public List<LeaderBoardScore> Scores {
		get {
			List<LeaderBoardScore> res = MappedObject;
            return res != null ? res : new List<LeaderBoardScore>();
		}
	}
}
