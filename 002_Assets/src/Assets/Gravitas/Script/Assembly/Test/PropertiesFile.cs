/*
 * Keeps string key/value pairs in memory and persists them as "key=value" lines in the file set
 * through File, which must be assigned before Load or Save. Load replaces the whole map with the
 * file's contents, or with an empty map if the file is absent. Save rewrites the file from the
 * map. The typed accessors sit on the string map and store bools as "1"/"0" and ints as decimal
 * text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

public class PropertiesFile // the purpose of this class is to be able to take in a properties file and load its contents.  nothing fancy smile
{
    /////////////////////////////
    // Fields
    /////////////////////////////

    FileInfo m_file;
    /// <summary>
    /// Load replaces this map wholesale, so values that were set but not saved are lost when Load
    /// runs.
    /// </summary>
    Dictionary< string, string > m_properties = new Dictionary<string, string>();

    /// <summary>
    /// Split with a count of 2 cuts only at the first '=', so "a=b=c" reads as key "a" with value
    /// "b=c".
    /// </summary>
    static char[] DELIM = { '=' };

    /////////////////////////////
    // Properties
    /////////////////////////////

    public FileInfo File
    {
        set
        {
            m_file = value;
        }
        get{ return m_file; }
    }

    /////////////////////////////
    // Public Methods
    /////////////////////////////

    public bool GetBool (string p)
    {
        return GetBool (p, false);
    }
    
    /// <summary>
    /// A missing key yields the default as "1" or "0". Any stored text other than exactly "1", such
    /// as "true", reads as false.
    /// </summary>
    public bool GetBool ( string p, bool dft )
    {
        string s = GetProp(p, BToS(dft));
        return SToB(s);
    }
    
    public void SetBool (string p, bool val)
    {
        SetProp(p, BToS(val));
    }
    
    public int GetInt (string p)
    {
        return GetInt(p, 0);
    }

    /// <summary>
    /// A missing or non-numeric value gives dft; for example, "12abc" returns dft.
    /// </summary>
    public int GetInt (string p, int dft)
    {
        string s = GetProp(p);
        if (s == null)
        {
            return dft;
        }
        int rv = dft;
        if (Int32.TryParse(s, out rv))
        {
            return rv;
        }
        return dft;
    }
    
    public string GetProp (string p)
    {
        return GetProp (p, null);
    }
    
    public string GetProp (string p, string dft)
    {
        string val = null;
        m_properties.TryGetValue(p, out val);
        // The default applies only when no value is found, which includes a key stored with a null
        // value.
        if (val == null && dft != null)
        {
            val = dft;
        }
        return val;
    }
    
    public void SetProp(string p, string val)
    {
        m_properties[p] = val;
    }
    
    public void SetInt (string p, int val)
    {
        SetProp(p, val.ToString());
    }

    public void Load ()
    {
        // Reading into a temporary map means an exception during reading leaves the previous
        // properties in place.
        Dictionary<string, string> propertiesTemp = new Dictionary<string, string> ();
        if (m_file.Exists)
        {
            StreamReader reader = new StreamReader(new FileStream (m_file.FullName, FileMode.Open, FileAccess.Read));
            propertiesTemp = ReadProperties(reader);
            reader.Close();
        }
        m_properties = propertiesTemp;
        
    }

    /// <summary>
    /// FileMode.Create truncates any existing file, so the file ends up holding exactly the current
    /// map, in dictionary enumeration order.
    /// </summary>
    public void Save ()
    {
        // io
        StreamWriter writer = new StreamWriter(new FileStream(m_file.FullName, FileMode.Create, FileAccess.ReadWrite));

        WriteProperties(m_properties, writer);
        writer.Flush();
        writer.Close();
    }
    
    private Dictionary<string, string> ReadProperties (StreamReader reader)
    {
        Dictionary<string, string> propertiesList = new Dictionary<string, string>();
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            if (line == null)
            {
                continue;
            }
            line = line.Trim();
            if (line.Length == 0)
            {
                continue;
            }
            string[] parts = line.Split(DELIM, 2);
            // A line with no '=' is logged and skipped rather than failing the load.
            if (parts == null || parts.Length < 2)
            {
                Debug.Log("PropertiesPersistanceHelper::ReadProperties() Invalid keyval: '" + line + "'");
                continue;
            }
            // Keys and values are trimmed, and a key repeated in the file makes Add throw, which
            // aborts Load.
            propertiesList.Add(parts[0].Trim(), parts[1].Trim());
        }
        return propertiesList;
    }
    
    private void WriteProperties (Dictionary<string, string> d, StreamWriter writer)
    {
        foreach (string key in d.Keys)
        {
            string value = d[key];
            writer.WriteLine(key + "=" + value);
        }
    }
    
    IEnumerator DoSaveAsync ()
    {
        Save();
        yield return new WaitForEndOfFrame();
    }
    
    private string BToS (bool b)
    {
        return b ? "1" : "0";
    }

    private bool SToB (string s)
    {
        return s != null && s.Equals("1");
    }
}
