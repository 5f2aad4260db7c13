using System;
using System.Collections;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class RequestTests
{
	private static void Run(AbstractServiceRequest req)
	{
		IEnumerator e = req.Execute(null);
		DateTime end = DateTime.Now.AddSeconds(10);
		while (e.MoveNext()) {
			Assert.True(DateTime.Now < end, "request timed out");
			Thread.Sleep(5);
		}
	}

	[Fact]
	public void XmlResponseIsMappedToTheGameObjects()
	{
		GetLeaderBoardRequest req = new GetLeaderBoardRequest(new FakeServiceRequestContent("fake",
			"<response><result><rank>1</rank><score>9000</score><uuid>u1</uuid><user>Bob</user>" +
			"<score_date>2012-01-02 03:04:05</score_date></result>" +
			"<result><rank>2</rank><score>0</score><user>NoScore</user></result></response>"));
		Run(req);

		Assert.False(req.IsError);
		LeaderBoardScore score = Assert.Single(req.Scores);
		Assert.Equal("Bob", score.PlayerName);
		Assert.Equal(9000, score.Score);
		Assert.Equal(1, score.Rank);
		Assert.Equal(new DateTime(2012, 1, 2, 3, 4, 5), score.ScoreDate);
	}

	[Fact]
	public void ErrorInTheResponseSetsTheRequestError()
	{
		GetUserLocationInfoRequest req = new GetUserLocationInfoRequest(
			new FakeServiceRequestContent("fake", "<results error=\"Unknown user\"/>"));
		Run(req);

		Assert.True(req.IsError);
		Assert.Equal("Unknown user", req.Error);
		Assert.Equal(ErrorType.GAME, req.ErrorType);
	}

	[Fact]
	public void AdShowPercentIsReadTheSameInACommaDecimalLocale()
	{
		AdManagerRequest req = new AdManagerRequest(new FakeServiceRequestContent("fake",
			"<response><ad><id>1</id><show_percent>12.5</show_percent></ad></response>"));
		TestSetup.InCulture("de-DE", () => Run(req));

		Assert.Equal(12.5f, Assert.Single(req.BannerAdsList).ShowPercent);
	}

	[Fact]
	public void UnreachableServerIsANetworkError()
	{
		TWRequestBuilder.ServiceUrl = "http://127.0.0.1:" + TestSetup.FreePort() + "/tws/";
		GetNewAccountRequest req = new GameObject("account").AddComponent<AccountService>().GetNewAccount("device1");
		Run(req);

		Assert.True(req.IsError);
		Assert.Equal(ErrorType.NETWORK, req.ErrorType);
		Assert.False(req.IsNetworkAvailable);
	}
}
