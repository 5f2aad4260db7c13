using UnityEngine;
using Xunit;

public class AboutTests : HostTest
{
	public AboutTests()
	{
		m_host.Command("tap m_optionsButton");
	}

	[Fact]
	public void SongCreditsListTheLibrarySongsAndShowTheChosenOnesCredits()
	{
		m_host.Command("tap m_aboutButton");
		string list = m_host.Command("tap m_songCreditsButton");
		Assert.Contains("m_titleLabel: Warm Up\n  m_artistLabel: Dance Legends\n", list);
		string credits = m_host.Command("tap SongCreditsCell");
		Assert.Contains("m_headerLabel: Credits - Dance Legends - Warm Up", credits);
		Assert.Contains("m_creditsLabel: " + ServiceLocator.Get.GetService<SongCreditsModel>().Song.Credits, credits);
	}

	[Fact]
	public void GameCreditsRollWhileShown()
	{
		m_host.Command("tap m_aboutButton");
		Assert.Contains("CreditsLabel: Dance Legends\n\nThanks for playing!", m_host.Command("tap m_gameCreditsButton"));
		Transform credits = ((ScrollTextAnimation)UnityEngine.Object.FindObjectOfType(typeof(ScrollTextAnimation))).transform;
		float shown = credits.localPosition.y;
		m_host.Command("wait 2");
		Assert.True(credits.localPosition.y > shown);

		// leaving puts them back where they started
		m_host.Command("tap BackButton");
		m_host.Command("wait 2");
		Assert.Equal(0f, credits.localPosition.y);
	}
}
