using System;
using System.Text.RegularExpressions;
using Xunit;

public class TransferAccountTests : IDisposable
{
	TwsServer m_server;

	public TransferAccountTests()
	{
		m_server = TestSetup.StartServer();
	}

	public void Dispose()
	{
		UnityEngine.PlayerLoop.Stop();
		m_server.Stop();
	}

	/** A device: a run folder of its own, the game started on it. */
	GameHost StartDevice()
	{
		GameHost host = new GameHost(m_server.Url, TestSetup.NewRunFolder());
		host.Start();
		return host;
	}

	/** Exports the device's account; the success alert's header is the code. */
	static string Export(GameHost host)
	{
		host.Command("tap m_optionsButton");
		host.Command("tap m_transferAccountButton");
		host.Command("tap m_exportButton");
		string screen = host.Command("tap m_confirmButton");
		Assert.Contains("Enter this code on your new device", screen);
		return Regex.Match(screen, @"m_headerLabel: (\d+)").Groups[1].Value;
	}

	static string Import(GameHost host, string code)
	{
		host.Command("tap m_optionsButton");
		host.Command("tap m_transferAccountButton");
		host.Command("tap m_importButton");
		host.Command("type m_textField " + code);
		return host.Command("tap m_continueButton");
	}

	[Fact]
	public void AnAccountExportedOnOneDeviceIsImportedOnAnotherWithItsBalances()
	{
		GameHost first = StartDevice();
		ServiceLocator.Get.GetService<MyGoldNotesModel>().AddQty(100);
		first.Command("wait 1");
		string code = Export(first);

		GameHost second = StartDevice();
		Assert.Equal(15, ServiceLocator.Get.GetService<MyGoldNotesModel>().Qty);
		Assert.Contains("m_headerLabel: Transfer Complete", Import(second, code));
		string screen = second.Command("tap m_cancelButton");
		Assert.Contains("[place] main_menu", screen);
		Assert.Equal(115, ServiceLocator.Get.GetService<MyGoldNotesModel>().Qty);
	}

	[Fact]
	public void TheImportFailsOnTheExportingDeviceAndForAnUnknownOrUsedCode()
	{
		GameHost first = StartDevice();
		string code = Export(first);
		first.Command("tap m_cancelButton");

		// 101: back onto the device it left
		Assert.Contains("m_messageLabel: Cannot transfer account onto the same device.", Import(first, code));

		// 102: a code the server never gave, and one already imported
		GameHost second = StartDevice();
		Assert.Contains("m_headerLabel: Invalid Code", Import(second, "12345"));
		second.Command("tap m_cancelButton");
		second.Command("type m_textField " + code);
		Assert.Contains("m_headerLabel: Transfer Complete", second.Command("tap m_continueButton"));
		second.Command("tap m_cancelButton");
		Assert.Contains("m_headerLabel: Invalid Code", Import(second, code));
	}
}
