using UnityEngine;


public class GetSongDownloadUrlsPreviewRequest : TWMonoXmlObjectServiceRequest<SongDownloadUrlsDTO> {
	
	// For some reason this requests does not have a wrapper element
	private const string ELEM_HEAD = "response";
	
	public GetSongDownloadUrlsPreviewRequest(QuameVio.Service.ServiceRequestContent req) : base(req) {
		// Because the mapper is rooted at the response element, the song fields are read from
		// directly under the root.
		SongDownloadUrlsXmlObjectMapper songItemHandler = new SongDownloadUrlsXmlObjectMapper(ELEM_HEAD);
		SetMapper(songItemHandler);
	}
	
	public SongDownloadUrlsDTO DownloadUrls {
		get {
			return MappedObject;
		}
	}
}
