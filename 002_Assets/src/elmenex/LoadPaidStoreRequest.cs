/*
 * Parses the paid-store response into song packs. Each pack element goes to
 * SongPackXmlObjectMapper, which fills pack fields from its child elements and hands each
 * pack_item to one shared SongXmlObjectMapper, adding every song it maps to the pack. After the
 * base request has mapped the list, HandleResponse numbers the packs by position so they can be
 * ordered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoadPaidStoreRequest : TWMonoXmlObjectServiceRequest<List<SongPackModel>> {
	
	private const string ELEM_PACK = "pack";
	private const string ELEM_PACK_ITEM = "pack_item";
	private const string ELEM_PACK_NAME = "pack_name";
	private const string ELEM_CREDIT = "credit";
	private const string ELEM_PRICE = "price";
	private const string ELEM_RELEASE_DATE = "release_date";
	private const string ELEM_ACTIVE = "active";
	private const string ELEM_OWNED = "owned";
	private const string ELEM_GENRE_ID = "genre_id";
	private static string ATTR_ID = "id";

	public LoadPaidStoreRequest(QuameVio.Service.ServiceRequestContent req) : base(req) {
		SongPackXmlObjectMapper packMapper = new SongPackXmlObjectMapper(ELEM_PACK);
		GenericMonoXmlListMapper<SongPackModel> listMapper = new GenericMonoXmlListMapper<SongPackModel>(packMapper);
		SetMapper(listMapper);
	}
	
	/// <summary>
	/// Returns a new empty list instead of null when mapping produced no list, so callers can
	/// iterate without checking.
	/// </summary>
	public List<SongPackModel> SongPacks {
		get { 
			List<SongPackModel> mo = MappedObject;
			return mo != null ? mo : new List<SongPackModel>(); 
		}
	}
	
	/// <summary>
	/// Ranks are set after base.HandleResponse so MappedObject already holds the parsed list; when
	/// mapping failed it is null and SetPackRanks skips it.
	/// </summary>
	protected override void HandleResponse(QuameVio.Service.ServiceRequestContent req) {
		base.HandleResponse(req);
		// set ranks (to be used for ordering)
		SetPackRanks(MappedObject);
	}

	private void SetPackRanks(List<SongPackModel> packs) 
	{
		if (packs != null) {
			for (int i = 0; i < packs.Count; i++) {
				// Rank is 1-based document order: three packs parsed in order get ranks 1, 2 and
				// 3.
				packs[i].Rank = i + 1;
			}
		}
	}

	
	internal class SongPackXmlObjectMapper : GenericMonoXmlObjectMapper<SongPackModel> {
		
		/// <summary>
		/// One song mapper is reused for every pack_item, so its handlers are subscribed per item
		/// and removed in AfterPackItem; otherwise subscriptions would pile up and a later song
		/// would be added several times.
		/// </summary>
		private SongXmlObjectMapper m_packItemMapper;
			
		public SongPackXmlObjectMapper(string elemName) : base(elemName) {
			m_packItemMapper = new SongXmlObjectMapper(ELEM_PACK_ITEM);
		}
		
		public override void Reset() {
			CurMappedObject = new TWSongPackModel();
		}
		
		/// <summary>
		/// Checks run in order and the first failure sets error, so a pack with a null Id reports
		/// that even if it is also inactive.
		/// </summary>
		public override bool IsMappedObectValid(out string error) {
			error = null;

			if (!base.IsMappedObectValid(out error)) {
				// We have a null dude.
				return false;
			}
			
			SongPackModel pack = CurMappedObject;
			
			if (pack == null) {
				error = "Pack is null";
				return false;
			}
			if (pack.Id == null) {
				error = "Pack id is null";
				return false;
			}
			if (!pack.IsPackActive) {
				error = "Pack is inactive";
				return false;
			}
			
			// We might have a pack is not available yet if it has no songs.
			if (pack.SongQty < 1) {
				error = "Pack has no songs";
				return false;
			}
			if (pack.PackName == null) {
				error = "Pack name is null";
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// The pack id comes from an attribute on the start tag; a pack_item start tag resets the
		/// item mapper, hands parsing to it and replays that tag so it sees its own opening
		/// element.
		/// </summary>
		protected override void DoSelfOnStartElement(string name, Mono.Xml.SmallXmlParser.IAttrList attrs) {
			if (name == ELEM_PACK) {
				(CurMappedObject as TWSongPackModel).Id = attrs.GetValue(ATTR_ID);
			}
			else if (name == ELEM_PACK_ITEM) {
				m_packItemMapper.Reset();
				m_packItemMapper.MappingSucceeded += OnPackItemMappingSucceeded;
				m_packItemMapper.MappingFailed += OnPackItemMappingFailed;
				ActivateHandlerWithElement(m_packItemMapper, name, attrs);
			}
		}
		
		/// <summary>
		/// Fields are read from element text at end tags; credit and genre fall back to 0, price to
		/// 0f, and an unparseable release date to the current time.
		/// </summary>
		protected override void DoSelfOnEndElement(string name) {
			TWSongPackModel pack = CurMappedObject as TWSongPackModel;
			if (name == ELEM_PACK_NAME) {
				pack.PackName = GetElementContent();
			}
			if (name == ELEM_CREDIT) {
				pack.GoldNotesQty = TWUtils.ParseInt(GetElementContent(), 0);
			}
			if (name == ELEM_PRICE) {
				pack.Price = TWUtils.ParseFloat(GetElementContent(), 0f);
			}
			if (name == ELEM_OWNED) {
				pack.IsOwned = TWUtils.ParseBool(GetElementContent());
			}
			if (name == ELEM_RELEASE_DATE) {
				pack.ReleaseDate = TWUtils.ParseDateTime(GetElementContent(), DateTime.Now);
			}
			if (name == ELEM_ACTIVE) {
				pack.IsPackActive = TWUtils.ParseBool(GetElementContent());
			}
			if (name == ELEM_GENRE_ID) {
				pack.GenreID = TWUtils.ParseInt(GetElementContent(), 0);
			}
		}
		
		private void OnPackItemMappingSucceeded(object sender, SongModel song) {
			SongPackModel pack = CurMappedObject as TWSongPackModel;
			pack.Songs.Add(song);
			AfterPackItem();
		}
		
		private void OnPackItemMappingFailed(object sender, string error) {
			Debug.LogWarning("[" + Time.time + "] " + GetType() + "::OnPackItemMappingFailure : error=" + error);
			AfterPackItem();
		}
		
		/// <summary>
		/// Both item outcomes call this, so the pack mapper takes parsing back after each item that
		/// reports a result.
		/// </summary>
		private void AfterPackItem() {
			m_packItemMapper.MappingSucceeded -= OnPackItemMappingSucceeded;
			m_packItemMapper.MappingFailed -= OnPackItemMappingFailed;
			SetSelfActiveHandler();
		}
		
	}
		
}
