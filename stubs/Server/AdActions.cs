// Stand-in for the TWS game server: getAdsXML (version) answers data/ads.xml, a <response> of <ad>
// elements as AdManagerRequest parses them, with {server} replaced by this server's URL (the ads'
// images are served as the songs' files are, under /songs/).
using System.IO;
using System.Xml.Linq;

public class AdActions
{
	private string m_url;
	private string m_dataDir;

	public AdActions(string url, string dataDir)
	{
		m_url = url;
		m_dataDir = dataDir;
	}

	public string GetAdsXML(TwsRequest req)
	{
		string xml = File.ReadAllText(Path.Combine(m_dataDir, "ads.xml")).Replace("{server}", m_url);
		return XDocument.Parse(xml).Root.ToString(SaveOptions.DisableFormatting);
	}
}
