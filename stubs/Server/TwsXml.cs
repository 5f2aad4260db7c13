// Stand-in for the TWS game server: the XML answers, each a document <response>...</response>.
using System.Xml.Linq;

public static class TwsXml
{
	public static string Response(params object[] content)
	{
		return new XElement("response", content).ToString(SaveOptions.DisableFormatting);
	}

	public static string Error(string message)
	{
		return Response(new XElement("error", new XAttribute("error_message", message)));
	}
}
