// Stand-in for the TWS game server: getAdsXML (version) answers data/ads.xml, a <response> of <ad>
// elements as AdManagerRequest parses them.
using System.IO;
using System.Xml.Linq;

public class AdActions
{
	private string m_dataDir;

	public AdActions(string dataDir)
	{
		m_dataDir = dataDir;
	}

	public string GetAdsXML(TwsRequest req)
	{
		return XDocument.Load(Path.Combine(m_dataDir, "ads.xml")).Root.ToString(SaveOptions.DisableFormatting);
	}
}
