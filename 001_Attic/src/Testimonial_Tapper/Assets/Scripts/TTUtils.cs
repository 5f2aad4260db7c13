using System.IO;

public static class TTUtils {
	public static string FileToUrl(FileInfo file) {
		return "file://" + file.FullName;
	}
}
