using System.IO;
using UnityEngine;
using Xunit;

public class LocalizationTests
{
	[Fact]
	public void StringsComeFromTheStringsFileResource()
	{
		string dir = TestSetup.NewRunFolder();
		Directory.CreateDirectory(Path.Combine(dir, "Resources", "Localization"));
		File.WriteAllText(Path.Combine(dir, "Resources", "Localization", "Strings.txt"),
			"\"menu.play\" = \"Play\";\nnot a string line\n\"alert.body\" = \"Two\\nlines\";\n");
		StringFilesLocalizationService service = new GameObject("loc").AddComponent<StringFilesLocalizationService>();

		Assert.Equal("Play", service.GetString("menu.play"));
		Assert.Equal("Two\nlines", service.GetString("alert.body"));
		Assert.Null(service.GetString("missing"));
	}
}
