using UnityEngine;

public class TWGoldNotesService : MonoBehaviour, CurrencyService<MyGoldNotesRequest, MyGoldNotesRequest>
{	
	public static string GET_SET_GOLDNOTES	= "getSetGoldNotes";
	public static string PARAM_NOTES		= "notes";
	
	public MyGoldNotesRequest RequestMyQty(string uuid)
	{
		TWRequestBuilder builder = new TWRequestBuilder(GET_SET_GOLDNOTES)
			.AddParam(TWParam.TYPE, "get")
			.AddParam(TWParam.UUID, uuid);
		return new MyGoldNotesRequest( builder.Execute() );
	}
	
	public MyGoldNotesRequest AddQty(string uuid, int qty)
	{
		TWRequestBuilder builder = new TWRequestBuilder(GET_SET_GOLDNOTES)
			.AddParam(TWParam.TYPE, "set")
			.AddParam(PARAM_NOTES, qty)
			.AddParam(TWParam.UUID, uuid);
		return new MyGoldNotesRequest( builder.Execute() );
	}
}
