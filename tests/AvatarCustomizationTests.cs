using UnityEngine;
using Xunit;

// Options → Avatar through the host: the five options over the avatar model's configuration.
public class AvatarCustomizationTests : HostTest
{
	[Fact]
	public void TheBodyGivesTheHeadChoicesAndTheHeadTheHairChoicesAndTheChoiceStaysForTheNextStart()
	{
		m_host.Command("tap m_optionsButton");
		string screen = m_host.Command("tap m_avatarButton");
		Assert.Contains("BodyLabel: Gender:", screen);
		Assert.Contains("[button BodyToggle] Male", screen);
		Assert.Contains("[button SkinToggle] Lightest", screen);
		Assert.Contains("[button HeadToggle] Square Jaw", screen);
		Assert.Contains("[button HairToggle] Buzz Cut", screen);
		Assert.Contains("[button HairColorToggle] Blond", screen);

		m_host.Command("tap HairToggle");
		screen = m_host.Command("tap BodyToggle");
		// the female body's first head, and that head's first hair
		Assert.Contains("[button BodyToggle] Female", screen);
		Assert.Contains("[button HeadToggle] Heart Face", screen);
		Assert.Contains("[button HairToggle] Ponytail", screen);
		m_host.Command("tap HeadToggle");
		screen = m_host.Command("tap HairToggle");
		Assert.Contains("[button HeadToggle] Oval Face", screen);
		Assert.Contains("[button HairToggle] Bob", screen);
		CyneVikModel avatar = ServiceLocator.Get.GetService<CyneVikModel>();
		CyneVikConfig config = avatar.Config;
		Assert.Equal(new CyneVikHeadType("femaleheadb"), config.HeadType);
		Assert.Equal(new CyneVikHairType("femalehairb"), config.HairType);

		PlayerLoop.Stop();
		GameHost next = new GameHost(m_server.Url, Application.RunFolder);
		next.Start();
		next.Command("tap m_optionsButton");
		screen = next.Command("tap m_avatarButton");
		Assert.NotSame(avatar, ServiceLocator.Get.GetService<CyneVikModel>());
		Assert.Contains("[button BodyToggle] Female", screen);
		Assert.Contains("[button HeadToggle] Oval Face", screen);
		Assert.Contains("[button HairToggle] Bob", screen);
	}
}
