using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

public static class TWUtils {
	public static int ParseInt(string s, int defaultValue) {
		int value;
		return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}

	public static float ParseFloat(string s, float defaultValue) {
		float value;
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}

	public static bool ParseBool(string s) {
		return ParseBool(s, false);
	}

	public static bool ParseBool(string s, bool defaultValue) {
		bool value;
		return bool.TryParse(s, out value) ? value : defaultValue;
	}

	public static DateTime ParseDateTime(string s, DateTime defaultValue) {
		DateTime value;
		return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : defaultValue;
	}

	public static string ReplaceFirst(string src, string find, string repl) {
		int i = src.IndexOf(find, StringComparison.Ordinal);
		if (i < 0) {
			return src;
		}
		return src.Substring(0, i) + repl + src.Substring(i + find.Length);
	}

	public static string HashMD5(string s) {
		byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s));
		StringBuilder sb = new StringBuilder();
		foreach (byte b in hash) {
			sb.Append(b.ToString("x2"));
		}
		return sb.ToString();
	}
}
