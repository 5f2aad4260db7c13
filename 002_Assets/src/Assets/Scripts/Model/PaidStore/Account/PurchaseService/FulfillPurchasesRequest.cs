/*
 * Parses the server's XML reply to a fulfill-purchase call into a TWServiceResponse that holds a
 * FulfillPurchasesResult. ResponseParser handles the top level: the success element gives the
 * overall flag and an optional error attribute, and a songPacks element hands control to a list
 * mapper. That list mapper builds one SongPackFulfillmentResult per songPack element through
 * SongPackFulfillmentResultObjectMapper. When it reports success or failure, the parser unhooks
 * its handlers and takes control back, and Success then reads the mapped flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using QuameVio.Service;

public class FulfillPurchasesRequest : TWMonoXmlObjectServiceRequest<TWServiceResponse<FulfillPurchasesResult>>
{
	private static String ELEM_SUCCESS 						= "success";
	
	private static String ELEM_SONG_PACK = "songPack";
	private static String ELEM_SONG_PACK_LIST = "songPacks";
	private static String ATTR_PACK_ID = "packId";
	private static String ATTR_NOTIFICATION_ID = "notificationId";
	private static String ATTR_ERROR = "error";
	
	public FulfillPurchasesRequest(ServiceRequestContent req) : base(req)
	{
		SetMapper(new ResponseParser());
	}

	/// <summary>
	/// Gives false when the request errored, nothing was mapped or the payload is null; otherwise
	/// it returns the flag parsed from the success element's text.
	/// </summary>
	public bool Success {
		get {
			if (IsError || MappedObject == null) {
				return false;
			}
			FulfillPurchasesResult res = MappedObject.Payload;
			return res != null && res.success;
		}
	}
	
	internal class ResponseParser : GenericMonoXmlObjectMapper<TWServiceResponse<FulfillPurchasesResult>>
	{
		/// <summary>
		/// One list mapper is reused for every songPacks element; DoSelfOnStartElement resets it
		/// and subscribes fresh handlers each time.
		/// </summary>
		private GenericMonoXmlListMapper<SongPackFulfillmentResult> m_songPackResultListParser;
		public ResponseParser() 
		{			
			SongPackFulfillmentResultObjectMapper mapper;
			mapper = new SongPackFulfillmentResultObjectMapper(ELEM_SONG_PACK);
			m_songPackResultListParser = new GenericMonoXmlListMapper<SongPackFulfillmentResult>(ELEM_SONG_PACK_LIST, mapper);
		}
		
		protected override void DoSelfOnStartElement(string name, IAttrList attrs)
		{
			if (name == ELEM_SUCCESS) {
				// The error attribute is passed to SetError on the response, and the element's
				// text is still parsed into success at its end tag.
				String error = attrs.GetValue(ATTR_ERROR);
				if (error != null) {
					CurMappedObject.SetError(error);
				}
			} else if (name == ELEM_SONG_PACK_LIST) {
				// Reset drops state from an earlier list, and the handlers are attached before the
				// list mapper takes over so that its completion events reach this parser.
				m_songPackResultListParser.Reset();
				m_songPackResultListParser.MappingSucceeded += OnSongPackResultListMappingSucceeded;
				m_songPackResultListParser.MappingFailed += OnSongPackResultListMappingFailed;
				ActivateHandlerWithElement(m_songPackResultListParser, name, attrs);
			}
		}
		
		protected override void DoSelfOnEndElement(string name)
		{
			if (name == ELEM_SUCCESS) {
				// The element text is only complete at the end tag, so it is parsed here rather
				// than on the start tag.
				CurMappedObject.Payload.success = TWUtils.ParseBool(GetElementContent());
			}
		}
		
		private void OnSongPackResultListMappingSucceeded(object sender, List<SongPackFulfillmentResult> res)
		{
			CurMappedObject.Payload.songPackFulfillmentResultList = res;
			AfterSongPackResults();
		}
		
		/// <summary>
		/// A failed list leaves songPackFulfillmentResultList as it was and only returns control to
		/// this parser.
		/// </summary>
		private void OnSongPackResultListMappingFailed(object sender, String error)
		{			
			AfterSongPackResults();
		}
		
		/// <summary>
		/// Both outcomes end here: unhooking means the next songPacks element, which subscribes
		/// again, gets exactly one call per event, and SetSelfActiveHandler sends element events
		/// back to this parser.
		/// </summary>
		private void AfterSongPackResults()
		{
			m_songPackResultListParser.MappingSucceeded -= OnSongPackResultListMappingSucceeded;
			m_songPackResultListParser.MappingFailed -= OnSongPackResultListMappingFailed;
			SetSelfActiveHandler();
		}
	}
	
	/// <summary>
	/// Maps one songPack element: attributes fill packId, notificationId and errorMsg at the start
	/// tag, the element text becomes fulfillmentSucceeded at the end tag, and an entry without a
	/// packId is rejected.
	/// </summary>
	internal class SongPackFulfillmentResultObjectMapper : GenericMonoXmlObjectMapper<SongPackFulfillmentResult>
	{
		public SongPackFulfillmentResultObjectMapper(String elemName) : base(elemName)
		{
			;
		}
		
		public override bool IsMappedObectValid(out string error)
		{
			error = null;
			// After the base check passes, this rejects an entry such as <songPack
			// error='x'>true</songPack> that has no packId, and also one whose packId is empty.
			if (!base.IsMappedObectValid(out error)) {
				return false;
			}
			SongPackFulfillmentResult obj = CurMappedObject;
			if (obj == null) {
				error = "object is null";
				return false;
			}
			if (obj.packId == null || obj.packId.Length == 0) {
				error = "pack id is null";
				return false;
			}
			return true;
		}

		protected override void OnEndObjectElement ()
		{
			SongPackFulfillmentResult obj = CurMappedObject;
			// The text is read before the base end-element handling runs, e.g. <songPack
			// packId='5676'>false</songPack> stores ParseBool("false").
			obj.fulfillmentSucceeded = TWUtils.ParseBool(GetElementContent());
			base.OnEndObjectElement ();
		}

		protected override void DoSelfOnStartElement (string name, IAttrList attrs)
		{
			if (name == this.ElemName) {
				SongPackFulfillmentResult obj = CurMappedObject;
				int numAttr = attrs.Length;
				// Attributes are matched by name in whatever order they appear; names other than
				// the three known ones are ignored.
				for (int i = 0; i < numAttr; i++) {
					string attrName = attrs.GetName(i);
					if (attrName == ATTR_PACK_ID) {
						obj.packId = attrs.GetValue(i);
					} if (attrName == ATTR_NOTIFICATION_ID) {
						obj.notificationId = attrs.GetValue(i);
					} else if (attrName == ATTR_ERROR) {
						obj.errorMsg = attrs.GetValue(i);
					}
				}
			}
		}
	}
}
