/*
 * Fills a SongDownloadUrlsDTO from the child elements of a configurable element name and checks
 * the result after parsing.
 */
using UnityEngine;

public class SongDownloadUrlsXmlObjectMapper : GenericMonoXmlObjectMapper<SongDownloadUrlsDTO> {
	
	private const string ELEM_ARTIST_NAME = "artist";
	private const string ELEM_SONG_NAME = "title";
	private const string ELEM_SONG_ID = "song_id";
	private const string ELEM_IMAGE_URL = "image_url";
	private const string ELEM_MP3_URL = "mp3_url";
	private const string ELEM_TIMELINE_XML_URL = "xml_url";
	
	public static string ELEM_ITEM = "item";
	
	public SongDownloadUrlsXmlObjectMapper() { }
	
	public SongDownloadUrlsXmlObjectMapper(string elemName) : base(elemName) {
	}

	/// <summary>
	/// The object is valid only if the base check passes and the object, song ID, MP3 URL and
	/// timeline URL are all non-null; the thumbnail URL may be null. The checks run in order, so
	/// the error names the first missing field.
	/// </summary>
	public override bool IsMappedObectValid(out string error) {
		bool parentValid = base.IsMappedObectValid(out error);
		if(!parentValid) {
			return false;
		}
		
		SongDownloadUrlsDTO obj = CurMappedObject;
		
		if(obj == null) {
			error = "Result is null";
			return false;
		}
		
		if(obj.SongId == null) {
			error = "Song id is null";
			return false;
		}
		
		if(obj.Mp3Url == null) {
			error = "Mp3 url is null";
			return false;
		}
		
		if(obj.TimelineXmlUrl == null) {
			error = "Data url is null";
			return false;
		}
		
		error = null;
		return true;
	}
	
	protected override void DoSelfOnEndElement(string name) {
		
		// Element content is stored untrimmed, and any element name not matched below is ignored.
		SongDownloadUrlsDTO urlDTO = CurMappedObject;
		
		if(name == ELEM_IMAGE_URL) {
			urlDTO.ThumbnailImageUrl = GetElementContent();
		}
		
		else if(name == ELEM_MP3_URL) {
			urlDTO.Mp3Url = GetElementContent();
		}
		
		else if(name == ELEM_TIMELINE_XML_URL) {
			urlDTO.TimelineXmlUrl = GetElementContent();
		}
		
		else if(name == ELEM_SONG_ID) {
			urlDTO.SongId = GetElementContent();
		}
	}
}
