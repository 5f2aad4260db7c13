/*
 * Parses one song's download URLs from the item element into a single SongDownloadUrlsDTO, exposed
 * through DownloadUrls.
 */
using UnityEngine;


public class GetSongDownloadUrlsRequest : TWMonoXmlObjectServiceRequest<SongDownloadUrlsDTO> {
	
	public GetSongDownloadUrlsRequest(QuameVio.Service.ServiceRequestContent req) : base(req) {
		SongDownloadUrlsXmlObjectMapper songItemHandler = new SongDownloadUrlsXmlObjectMapper(SongDownloadUrlsXmlObjectMapper.ELEM_ITEM);
		SetMapper(songItemHandler);
	}
	
	public SongDownloadUrlsDTO DownloadUrls {
		get {
			return MappedObject;
		}
	}
}
