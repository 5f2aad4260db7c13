using System;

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
