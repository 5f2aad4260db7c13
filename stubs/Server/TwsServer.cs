// Stand-in for the TWS game server: an HttpListener on http://127.0.0.1:PORT/ answering
// GET ?action=NAME&param=value... (or a POST of form params) with the XML of the action's handler.
// Each action is one handler, added in the constructor; an unknown action answers
// <response><error error_message="unknown action"/></response>. Requests are answered one at a time.
// GET /songs/NAME answers a song's file or an ad's image (StoreActions).
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

public class TwsServer
{
	private string m_url;
	private HttpListener m_listener;
	private Thread m_thread;
	private Dictionary<string, TwsAction> m_actions = new Dictionary<string, TwsAction>();
	private StoreActions m_store;

	public TwsServer(int port, string dataDir)
	{
		m_url = "http://127.0.0.1:" + port + "/";
		TwsSettings settings = new TwsSettings(dataDir);
		TwsPlayers players = new TwsPlayers(settings);

		AccountActions account = new AccountActions();
		m_actions["getNewAccount"] = account.GetNewAccount;

		CurrencyActions currency = new CurrencyActions(players);
		m_actions["getSetSilverStars"] = currency.GetSetSilverStars;
		m_actions["getSetGoldNotes"] = currency.GetSetGoldNotes;

		DailyBonusActions dailyBonus = new DailyBonusActions(settings, players);
		m_actions["homeScreen"] = dailyBonus.HomeScreen;
		m_actions["setLastVisited"] = dailyBonus.SetLastVisited;

		AdActions ads = new AdActions(m_url, dataDir);
		m_actions["getAdsXML"] = ads.GetAdsXML;

		ReferralActions referrals = new ReferralActions(players);
		m_actions["referral_count"] = referrals.ReferralCount;
		m_actions["refer_friend"] = referrals.ReferFriend;

		m_store = new StoreActions(m_url, dataDir, players);
		m_actions["getPaidStoreXML"] = m_store.GetPaidStoreXML;
		m_actions["getFreeStoreXML"] = m_store.GetFreeStoreXML;
		m_actions["purchasePackXML"] = m_store.PurchasePackXML;
		m_actions["getDownloadUrlXML"] = m_store.GetDownloadUrlXML;

		LocationActions location = new LocationActions(dataDir, players);
		m_actions["getLocationInfoXML"] = location.GetLocationInfoXML;
		m_actions["getUserLocationXML"] = location.GetUserLocationXML;
		m_actions["setUserLocationXML"] = location.SetUserLocationXML;

		TransferActions transfer = new TransferActions(players);
		m_actions["exportAccount"] = transfer.ExportAccount;
		m_actions["importAccount"] = transfer.ImportAccount;

		AvatarActions avatar = new AvatarActions(m_url, dataDir, players);
		m_actions["getAvatarStore"] = avatar.GetAvatarStore;
		m_actions["purchaseAvatarPack"] = avatar.PurchaseAvatarPack;
		m_actions["getAvatarThumbnail"] = avatar.GetAvatarThumbnail;
		m_actions["getAvatarBundle"] = avatar.GetAvatarBundle;

		HandleActions handles = new HandleActions(players);
		m_actions["getHandle"] = handles.GetHandle;
		m_actions["setHandle"] = handles.SetHandle;
		m_actions["checkHandle"] = handles.CheckHandle;
		m_actions["suggestHandles"] = handles.SuggestHandles;

		ScoreActions scores = new ScoreActions(players, location);
		m_actions["setScoreXML"] = scores.SetScoreXML;
		m_actions["getScoresXML"] = scores.GetScoresXML;
	}

	/// <summary>
	/// The server's URL, http://127.0.0.1:PORT/ (the game's TWRequestBuilder.ServiceUrl).
	/// </summary>
	public string Url { get{ return m_url; } }

	public void Start()
	{
		m_listener = new HttpListener();
		m_listener.Prefixes.Add(m_url);
		m_listener.Start();
		m_thread = new Thread(Serve);
		m_thread.IsBackground = true;
		m_thread.Start();
	}

	public void Stop()
	{
		m_listener.Close();
		m_thread.Join();
	}

	private void Serve()
	{
		while (true) {
			HttpListenerContext context;
			try {
				context = m_listener.GetContext();
			}
			catch (HttpListenerException) {
				return;
			}
			catch (ObjectDisposedException) {
				return;
			}
			catch (InvalidOperationException) {
				return;
			}
			if (!m_store.AnswerSongFile(context)) {
				Answer(context);
			}
		}
	}

	private void Answer(HttpListenerContext context)
	{
		int status = 200;
		string xml;
		try {
			TwsRequest req = new TwsRequest(context.Request);
			string action = req.Get("action");
			TwsAction handler;
			if (action != null && m_actions.TryGetValue(action, out handler)) {
				xml = handler(req);
			} else {
				xml = TwsXml.Error("unknown action");
			}
		}
		catch (Exception e) {
			Console.Error.WriteLine("TWS stand-in: " + context.Request.Url + ": " + e);
			status = 500;
			xml = TwsXml.Error(e.Message);
		}
		byte[] body = Encoding.UTF8.GetBytes(xml);
		context.Response.StatusCode = status;
		context.Response.ContentType = "text/xml; charset=utf-8";
		context.Response.ContentLength64 = body.Length;
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}
}
