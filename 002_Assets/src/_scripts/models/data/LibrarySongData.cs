using System.IO;
using System;
using LitJson;
using UnityEngine;

/// <summary>
/// Json-serializable LibrarySongModel 'subset' wrapper
/// </summary>
public class LibrarySongData : JsonWriteable {
	// ======== data props ========

	public string Id { get; set; }
	public string Title { get; set; }
	public string Artist { get; set; }

	public string Album { get; set; }

	/// <summary>
	/// Stored as a double in JSON but as a float on the model, so CopyPropsTo narrows it.
	/// </summary>
	public double Length { get; set; }

	public string Credits { get; set; }
	public int Rank { get; set; }

	public bool IsPreview { get; set; }

	// ======== (de)serialization ========

	/// <summary>
	/// Create a new LibrarySongData from a LibrarySongModel
	/// </summary>
	public static LibrarySongData FromLibrarySong(LibrarySongModel song) {
		// Copies only the fields that are kept in JSON. The rest of the model is not stored.
		return new LibrarySongData()
		{
			Id = song.Id,
			Title = song.Title,
			Artist = song.Artist,
			Album = song.Album,
			Length = song.Length,
			Credits = song.Credits,
			Rank = song.Rank,
			IsPreview = song.IsPreview
		};
	}

	/// <summary>
	/// Copies the LibrarySongData properties into the LibrarySongModel, 
	/// mutating the LibrarySongModel object
	/// </summary>
	public void CopyPropsTo(LibrarySongModel song) {
		song.Id = this.Id;
		song.Title = this.Title;
		song.Artist = this.Artist;
		song.Album = this.Album;
		// This narrowing cast drops any precision beyond float.
		song.Length = (float) this.Length;
		song.Credits = this.Credits;
		song.Rank = this.Rank;
		song.IsPreview = this.IsPreview;
	}

	/// <summary>
	/// Deserializes json into the LibrarySongData
	/// </summary>
	/// <param name="json"></param>
	/// <param name="libSongData"></param>
	/// <returns></returns>
	public static bool TryParse(TextReader json, out LibrarySongData libSongData) {
		// Any parse exception is logged and turned into false with a null result, so callers only
		// need to check the return value.
		try {
			LibrarySongData res = JsonMapper.ToObject<LibrarySongData>(json);
			// Data that parses but lacks Title or Id is rejected in the same way.
			if (res.IsValid()) {
				libSongData = res;
				return true;
			} else {
				libSongData = null;
				return false;
			}
		} catch (Exception e) {
			Debug.LogError("Error parsing library song json: " + e.Message);
			libSongData = null;
			return false;
		}
	}

	public string ToJson() {
		return JsonUtil.ToJsonObj(this);
	}

	/// <summary>
	/// Returns true if this is a complete LibrarySongData
	/// </summary>
	public bool IsValid() { return Title != null && Id != null; }

	/// <summary>
	/// Writes a single json object {} of this object
	/// </summary>
	public void WriteJson(JsonWriter w) {
		// Keys match the property names, so TryParse can map the written object back onto this
		// class.
		w.WriteObjectStart(); // begin LibrarySongData
		JsonUtil.WriteProp("Id", Id, w);
		JsonUtil.WriteProp("Title", Title, w);
		JsonUtil.WriteProp("Artist", Artist, w);
		JsonUtil.WriteProp("Album", Album, w);
		JsonUtil.WriteProp("Length", Length, w);
		JsonUtil.WriteProp("Credits", Credits, w);
		JsonUtil.WriteProp("Rank", Rank, w);
		JsonUtil.WriteProp("IsPreview", IsPreview, w);
		w.WriteObjectEnd(); // end LibrarySongData
	}
}
