/*
 * Reads a song XML document through SmallXmlParser, which calls back into this object for each
 * element and each run of text. Attributes of the song element fill the metadata fields, and the
 * trimmed text of the gameplayData element is mapped from JSON into a DLSongGamePlayData. ReadTo
 * parses, then copies the fields onto a SongModel, and it succeeds only when no error was recorded
 * and gameplay data exists. Only m_error is cleared for each parse, so a reused instance keeps
 * earlier field values wherever a document omits them.
 */
using System;
using System.Text;
using System.IO;
using UnityEngine;
using Mono.Xml;
using LitJson;
public class DLSongDataParser : Mono.Xml.SmallXmlParser.IContentHandler, SongDataParser {
	
	private const string SongTag = "song";
	
	private string m_error;
	
	private string m_id;
	private float m_length;
	private string m_title;
	private string m_artist;
	private string m_album;
	private string m_credits;
	private int m_difficulty;
	
	private DLSongGamePlayData m_gamePlayData;
	private StringBuilder m_elementContent;
	
	public DLSongDataParser ()
	{
	}
	
	/// <summary>
	/// Returns false either for a recorded parse error or for absent gameplay data. The song length
	/// is not copied to the song; callers read it from SongLength on this parser.
	/// </summary>
	public bool ReadTo(SongModel song, TextReader reader){
		ParseXml(reader);
		return SetResults(song);
	}
	
	
	public SongGamePlayData GamePlayData{
		get{
			return m_gamePlayData;
		}
	}
	
	public float SongLength{
		get{
			return m_length;
		}
	}
	
	public bool IsError{
		get{
			return m_error != null;
		}
	}	
	
	public string Error{
		get{
			return m_error;
		}
	}

	#region Implementation	
	private bool SetResults(SongModel targetSong){
		if(!IsError){
			if(m_gamePlayData == null){
				// invalid if no gameplay
				m_error = "Unable to parse gameplay data";
				return false;
			}
			
			SetProps(targetSong);
			// This runs after SetProps, so the gameplay data takes the id just copied from the
			// songid attribute.
			m_gamePlayData.SongId = targetSong.Id;
			return true;
		}
		return false;
	}

	private void SetProps(SongModel targetSong){
		targetSong.Album = m_album;
		targetSong.Artist = m_artist;
		targetSong.DifficultyLevel = m_difficulty;
		targetSong.Id = m_id;
		targetSong.Title = m_title;
		
		targetSong.Credits = m_credits;
	}
	
	private void ParseXml(TextReader r){
		m_error = null;
		
		SmallXmlParser parser = new SmallXmlParser();
		parser.Parse(r, this);
	}
	
	public void OnStartParsing (SmallXmlParser parser)
	{
		m_elementContent = new StringBuilder();
	}

	public void OnEndParsing (SmallXmlParser parser)
	{
		m_elementContent = null;
	}

	public void OnStartElement (string name, SmallXmlParser.IAttrList attrs)
	{
		// A new buffer is started at each element start, so the text read at gameplayData's end
		// holds only what followed the latest element start.
		m_elementContent = new StringBuilder();
		
		if(name == SongTag){
			for(int i = 0, cnt = attrs.Length; i < cnt; i++){
				string key = attrs.GetName(i);
				if(key == "title"){
					m_title = attrs.GetValue(i);
				}else if(key == "artist"){
					m_artist = attrs.GetValue(i);
				}else if(key == "length"){
					// Unparseable length text falls back to 0, and unparseable difficulty text
					// falls back to 1.
					m_length = TWUtils.ParseFloat(attrs.GetValue(i), 0f);
				}else if(key == "songid"){
					m_id = attrs.GetValue(i);
				}else if(key == "album"){
					m_album = attrs.GetValue(i);
				}else if(key == "difficulty"){
					m_difficulty = ParseInt(attrs.GetValue(i), 1);
				}else if(key == "credits"){
					m_credits = attrs.GetValue(i);
				}
			}
		}
	}
	
	private int ParseInt(string s, int defaultVal){
		int rv = defaultVal;
		// TryParse sets rv to 0 on failure, so the default has to be restored: "x" with default 1
		// gives 1, and "3" gives 3.
		if(!int.TryParse(s, out rv)){
			rv = defaultVal;
		}
		return rv;
	}

	public void OnEndElement (string name)
	{
		if(name == "gameplayData"){
			string rawData = m_elementContent.ToString().Trim();
			try{
				// A null result fails validation and an exception is caught. In both cases m_error
				// gets the message plus the raw text, and the error is logged.
				m_gamePlayData = JsonMapper.ToObject<DLSongGamePlayData>(m_elementContent.ToString().Trim());
				if(m_gamePlayData == null){
					string err = null;
					if(!ValidateGameplayData(m_gamePlayData, out err)){
						m_error = "Invalid gameplay data: '" + err + "'\n" + rawData;
						Debug.LogError(m_error);
					}
				}
			}catch(Exception e){
				m_error = "Error parsing gameplay json: " + e.Message + "\n" + rawData;
				Debug.LogError(m_error);
			}
		}
	}

	public void OnChars (string s)
	{
		m_elementContent.Append(s);
	}

	public void OnIgnorableWhitespace (string s)
	{// do nothing
	}	
	
	public void OnProcessingInstruction (string name, string text)
	{// do nothing
	}

	private bool ValidateGameplayData(DLSongGamePlayData data, out string error){
		error = null;
		if(data == null){
			error = "gameplay data is null";
			return false;
		}
		
		return true;
	}
	#endregion
}
