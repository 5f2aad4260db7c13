/*
 * Looks up display strings by tag from text resources whose lines read tag = value. The first
 * GetString call reads every path in StringFileResourcePaths into one dictionary, and later files
 * overwrite earlier tags. Unknown tags return null. Paths set after that first call have no
 * effect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class StringFilesLocalizationService : MonoBehaviour, LocalizationService {
	string[] m_stringFileResourcePaths = { "Localization/Strings" };
	public string[] StringFileResourcePaths {
		get {
			return m_stringFileResourcePaths;
		}
		set {
			m_stringFileResourcePaths = value;
		}
	}
	
	#region LocalizationService
	public string GetString(string tag)
	{
		Init();
		string s = null;
		m_strings.TryGetValue(tag, out s);
		
		return s;
	}
	#endregion LocalizationService
	
	void Init() {
		if (!m_init) {
			var stringMap = new Dictionary<string, string>();
			foreach (var path in m_stringFileResourcePaths) {
				Debug.Log("[" + Time.time + "] " + GetType() + "::Init loading strings from resource path '" + path + "'...");
				var asset = Resources.Load(path) as TextAsset;
				LoadStrings(new StringReader(asset.text), stringMap);
			}
			m_strings = stringMap;
			m_init = true;
		}
	}
	
	void LoadStrings(TextReader reader, Dictionary<string, string> strings)
	{
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {

            AddString(line, strings);
        }
	}
	
	void AddString(string line, Dictionary<string, string> strings)
	{
		// Splits at the first '=', so values may contain '=' but tags cannot.
		var eqIx = line.IndexOf('=');
		if (eqIx == -1 || eqIx == line.Length) {
			return;
		}
		var tag = Strip(line.Substring(0, eqIx));
		var str = Strip(line.Substring(eqIx + 1));
		if (tag == null || str == null) {
			Debug.Log("Bad line in strings file: '" + line + "'");
			return;
		}
		
		str = Decode(str);
		
		strings[tag] = str;
	}
	
	/// <summary>
	/// Example: "greeting" = "Hi\nthere"; yields tag greeting and value Hi\nthere, because a
	/// leading quote, then a trailing semicolon, then a trailing quote are removed.
	/// </summary>
	string Strip(string s) {
		s = s.Trim();
		if (s.StartsWith("\"")) {
			s = s.Substring(1);
		}
		if (s.EndsWith(";")) {
			s = s.Substring(0, s.Length - 1);
		}
		if (s.EndsWith("\"")) {
			s = s.Substring(0, s.Length - 1);
		}
		return s;
	}
	
	string Decode(string s) {
		// Only the two-character sequence backslash-n becomes a newline; no other escapes are
		// handled.
		return s.Replace("\\n", "\n");
	}
	
	bool m_init = false;
	Dictionary<string, string> m_strings;
}
