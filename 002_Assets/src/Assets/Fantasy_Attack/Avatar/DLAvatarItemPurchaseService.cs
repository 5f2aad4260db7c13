/*
 * Sends a "purchaseAvatarPack" request carrying the account UUID and the item's id, then wraps the
 * executed request with the item in a DLAvatarPurchaseItemRequest. Its nested ResponseParser maps
 * the XML reply: the "purchased" element's value attribute becomes NewBalance and its text becomes
 * Purchased. Success is built on those mapped results, so it stays false until a mapped payload
 * reports the purchase.
 */
using System;
using QuameVio.Service;
using Tutorial;

public class DLAvatarItemPurchaseService : CyneVikClosetPurchaseService
{
	public	CyneVikClosetPurchaseItemRequest PurchaseItem(CyneVikClosetItemModel item)
	{
		var req = new TWRequestBuilder("purchaseAvatarPack").
				AddParam(TWParam.UUID, ServiceLocator.Get.GetService<AccountModel>().UUID).
				AddParam(TWParam.PACK_ID, item.ItemId.ToString());
		
		// The item is kept with the request so callers can tell which item a finished purchase was
		// for.
		return new DLAvatarPurchaseItemRequest(req.Execute(), item);
	}
}

public class DLAvatarPurchaseItemRequest :
			TWMonoXmlObjectServiceRequest<TWServiceResponse<CyneVikClosetPurchaseItemResponse>>, ServiceRequest, CyneVikClosetPurchaseItemRequest
{
	public DLAvatarPurchaseItemRequest(ServiceRequestContent req, CyneVikClosetItemModel item) : base(req)
	{
		m_item = item;
		this.SetMapper(new ResponseParser());
	}

	#region properties
	public bool Success 
	{ 
		get 
		{
			// An error or an unmapped reply counts as failure before the payload is read.
			if (IsError || MappedObject == null)
			{
				return false;
			}
			
			CyneVikClosetPurchaseItemResponse response = MappedObject.Payload;
			
			return response != null && response.Purchased; 
		} 
	}
	
	public CyneVikClosetItemModel Item 
	{ 
		get 
		{
			return m_item;
		}
	}
	
	public CyneVikClosetPurchaseItemResponse Response 
	{ 
		get 
		{
			// Unlike Success, this reads the payload without checks, so it expects a mapped reply.
			return MappedObject.Payload;
		}
	}
	#endregion

	#region private fields
	private CyneVikClosetItemModel m_item;
	#endregion
	
	#region response parser
	
	internal class ResponseParser : GenericMonoXmlObjectMapper<TWServiceResponse<CyneVikClosetPurchaseItemResponse>>
	{
		#region private fields
		private static readonly String ELEM_PURCHASED = "purchased";
		private static readonly String ATTR_VALUE = "value";
		#endregion    
		
		// name = the  the currently opened element name
		// attrs = the element attributes
		protected override void DoSelfOnStartElement(String name, Mono.Xml.SmallXmlParser.IAttrList attrs)
		{
			// start of the element
			if (name == ELEM_PURCHASED)
			{
				CyneVikClosetPurchaseItemResponse resp = this.CurMappedObject.Payload;
				// Only the value attribute is read; any other attributes on the element are
				// skipped.
				for (int i = 0, count = attrs.Length; i < count; ++i)
				{
					String attrname = attrs.GetName(i);
					
					if (attrname == ATTR_VALUE)
					{ 
						resp.NewBalance = TWUtils.ParseInt(attrs.GetValue(i), 0);
					}
				}
			}
		}

		// the end of the element
		protected override void DoSelfOnEndElement(String name)
		{
			if (name == ELEM_PURCHASED)
			{
                // Purchased is set at the end tag because the element's text content is complete
                // only once the element closes.
                this.CurMappedObject.Payload.Purchased = TWUtils.ParseBool(this.GetElementContent());
            }
		}
	}
	#endregion
}
