/*
 * Reads and writes simple key=value text, one pair per line, as a dictionary of trimmed strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class PropertiesPersistanceHelper {

	static char[] DELIM = new char[] { '=' };

	/// <summary>
	/// Skips blank lines and logs and skips lines without '='; keys and values are trimmed, and a
	/// repeated key makes Dictionary.Add throw.
	/// </summary>
	public static Dictionary<String, String> ReadProperties(StreamReader reader) {
		Dictionary<String, String> d = new Dictionary<String, String>();
		String s = null;
		while ((s = reader.ReadLine()) != null) {
			if (s == null) {
				continue;
			}
			s = s.Trim();
			if (s.Length == 0) {
				continue;
			}
			String[] pair = s.Split(DELIM);
			if ((pair == null) || (pair.Length < 2)) {
				Debug.Log("PropertiesPersistanceHelper::ReadProperties() Invalid keyval: '" + s + "'");
				continue;
			}				
			d.Add(pair[0].Trim(), pair[1].Trim());
		}
		return d;
	}

	/// <summary>
	/// Writes one 'key=value' line per entry, in dictionary enumeration order.
	/// </summary>
	public static void WriteProperties(Dictionary<String, String> d, StreamWriter writer) {
		foreach (String key in d.Keys) {
			String val = d[key];
			writer.WriteLine(key + "=" + val);
		}
	}

}
