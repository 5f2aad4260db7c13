/*
 * Parses a pack response into a list of song download URL entries, one for each item element, and
 * looks up an entry by song ID.
 */
using System.Collections.Generic;

using UnityEngine;


public class GetPackDownloadUrlsRequest : TWMonoXmlObjectServiceRequest<List<SongDownloadUrlsDTO>> {
	
	public GetPackDownloadUrlsRequest(QuameVio.Service.ServiceRequestContent req) : base(req) {
		SongDownloadUrlsXmlObjectMapper songItemHandler = new SongDownloadUrlsXmlObjectMapper(SongDownloadUrlsXmlObjectMapper.ELEM_ITEM);
		GenericMonoXmlListMapper<SongDownloadUrlsDTO> itemListHandler = new GenericMonoXmlListMapper<SongDownloadUrlsDTO>(songItemHandler);
		SetMapper(itemListHandler);
	}
	
	public SongDownloadUrlsDTO GetDownloadUrlsForSongId(string songId) {
		List<SongDownloadUrlsDTO> urlList = MappedObject;
		
		if(urlList == null) {
			return null;
		}
		
		// A linear scan that returns the first entry whose SongId matches exactly, with
		// case-sensitive comparison. Null entries are skipped, and the method returns null when
		// there is no match.
		foreach(SongDownloadUrlsDTO url in urlList) {
			if((url != null) && (url.SongId == songId)) {
				return url;
			}
		}
		
		return null;
	}
	
}
