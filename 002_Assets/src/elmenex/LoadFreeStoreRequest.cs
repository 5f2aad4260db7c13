/*
 * Parses the free-store response into a list of songs, mapping each free_item element through
 * SongXmlObjectMapper inside a list mapper; Songs never returns null.
 */
using System.Collections.Generic;

public class LoadFreeStoreRequest : TWMonoXmlObjectServiceRequest<List<SongModel>> {
	
	private const string ELEM_FREE_ITEM = "free_item";
	
	public LoadFreeStoreRequest(QuameVio.Service.ServiceRequestContent req) : base(req) {
		SongXmlObjectMapper songMapper = new SongXmlObjectMapper(ELEM_FREE_ITEM);
		GenericMonoXmlListMapper<SongModel> listMapper = new GenericMonoXmlListMapper<SongModel>(songMapper);
		SetMapper(listMapper);
	}
	
	public List<SongModel> Songs {
		get { 
			List<SongModel> mo = MappedObject;
			return mo != null ? mo : new List<SongModel>(); 
		}
	}
	
}
