/*
 * Plain holder for one song's ID and its thumbnail, MP3 and timeline XML URLs, filled by the XML
 * mapper. ToString prints all four values for logging.
 */
using UnityEngine;


public class SongDownloadUrlsDTO {
	
	
	private string m_songId;
	
	private string m_thumbnailImageUrl;
	
	private string m_mp3Url;
	
	private string m_timelineXmlUrl;
		
	
	/// <summary>
	/// Kept as a string and compared by exact equality in the pack lookup.
	/// </summary>
	public string SongId {
		get { return m_songId; }
		set { m_songId = value; }
	}
	
	public string ThumbnailImageUrl {
		get { return m_thumbnailImageUrl; }
		set { m_thumbnailImageUrl = value; }
	}	

	public string Mp3Url {
		get { return m_mp3Url; }
		set { m_mp3Url = value; }
	}
	
	
	public string TimelineXmlUrl {
		get { return m_timelineXmlUrl; }
		set { m_timelineXmlUrl = value; }
	}
	
	
	public override string ToString ()
	{
		return "SongDonwloadUrlsDTO[ songId=" + SongId + ", imageUrl=" + ThumbnailImageUrl + ", Mp3Url=" + Mp3Url + ", xmlUrl=" + TimelineXmlUrl + "]";
	}
}
