using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts Dance Legends: `dotnet run --project host -- SERVER_URL [RUN_FOLDER]`, then reads input
/// lines (tap NAME, type NAME TEXT, wait SECONDS, quit) and prints what is visible after each.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 1)
		{
			Console.Error.WriteLine("usage: host SERVER_URL [RUN_FOLDER]");
			return 2;
		}
		// the device's GPS position, "LATITUDE,LONGITUDE" (none: the location service finds no fix)
		string gps = Environment.GetEnvironmentVariable("DL_GPS");
		if (!string.IsNullOrEmpty(gps))
		{
			string[] latLon = gps.Split(',');
			LocationInfo location = new LocationInfo();
			location.latitude = float.Parse(latLon[0], CultureInfo.InvariantCulture);
			location.longitude = float.Parse(latLon[1], CultureInfo.InvariantCulture);
			iPhoneSettings.Location = location;
		}
		GameHost host = new GameHost(args[0], args.Length > 1 ? args[1] : null);
		host.Start();
		Console.WriteLine(host.Describe());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0) continue;
			if (line == "quit") break;
			Console.WriteLine("> " + line);
			Console.WriteLine(host.Command(line));
		}
		return 0;
	}
}
