using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Xunit;

// The Unity stand-in keeps its scene, time and settings in static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/**
 * Gives each test a fresh run folder for Application's data paths, PlayerPrefs and Resources, and a
 * fresh notification bus (a new start of the game: no listener of the objects of the last one).
 */
public static class TestSetup
{
	public static string NewRunFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "dl-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		UnityEngine.Application.RunFolder = dir;
		UnityEngine.Resources.Folder = Path.Combine(dir, "Resources");
		typeof(NotificationBus).GetField("s_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new NotificationBus());
		return dir;
	}

	/** Starts the server stand-in on a free port of 127.0.0.1 and points the game's requests at it. */
	public static TwsServer StartServer()
	{
		TwsServer server = new TwsServer(FreePort(), Path.Combine(AppContext.BaseDirectory, "data"));
		server.Start();
		TWRequestBuilder.ServiceUrl = server.Url;
		return server;
	}

	/** A port of 127.0.0.1 that nothing listens on. */
	public static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/** Runs the action on a device whose language writes numbers as the culture does (de-DE: a decimal comma). */
	public static void InCulture(string name, Action action)
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo(name);
		try
		{
			action();
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}
}
