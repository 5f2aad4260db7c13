using System;
using System.IO;
using Xunit;

// The Unity stand-in keeps its scene, time and settings in static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/** Gives each test a fresh run folder for Application's data paths, PlayerPrefs and Resources. */
public static class TestSetup
{
	public static string NewRunFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "dl-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		UnityEngine.Application.RunFolder = dir;
		UnityEngine.Resources.Folder = Path.Combine(dir, "Resources");
		return dir;
	}
}
