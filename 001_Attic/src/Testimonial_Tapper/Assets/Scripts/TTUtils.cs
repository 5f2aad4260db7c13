using System.IO;

/// <summary>
/// File helpers.
/// </summary>
public static class TTUtils
{
	/// <summary>
	/// The file:// URL that WWW loads the file from.
	/// </summary>
	public static string FileToUrl(FileInfo file)
	{
		return "file://" + file.FullName;
	}
}
