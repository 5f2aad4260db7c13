// Stand-in for the TWS game server: the program that runs it.
//   dotnet Server.dll PORT [DATA_DIR]
// listens on http://127.0.0.1:PORT/ until killed. DATA_DIR defaults to the `data` folder beside the
// running assembly (the build copies stubs/Server/data there), else `data` in the current directory.
using System;
using System.IO;
using System.Threading;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 1) {
			Console.Error.WriteLine("usage: Server PORT [DATA_DIR]");
			return 1;
		}
		int port = int.Parse(args[0]);
		string dataDir = args.Length > 1 ? args[1] : DefaultDataDir();

		TwsServer server = new TwsServer(port, dataDir);
		server.Start();
		Console.WriteLine("TWS stand-in listening on " + server.Url + " (data: " + Path.GetFullPath(dataDir) + ")");
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}

	private static string DefaultDataDir()
	{
		string besideAssembly = Path.Combine(AppContext.BaseDirectory, "data");
		if (Directory.Exists(besideAssembly)) {
			return besideAssembly;
		}
		return Path.Combine(Directory.GetCurrentDirectory(), "data");
	}
}
