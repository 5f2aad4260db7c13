using System.IO;

/// <summary>
/// File helpers.
/// </summary>
public static class TTUtils {
	public static string FileToUrl(FileInfo file) {
		return "file://" + file.FullName;
	}
}
