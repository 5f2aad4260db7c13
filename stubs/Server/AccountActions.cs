// Stand-in for the TWS game server: getNewAccount (udid) answers <uuid>, the MD5 of the udid as 32
// lower-case hex digits, as the game's TWUtils.HashMD5 computes it (TWAccountModel compares them).
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

public class AccountActions
{
	public string GetNewAccount(TwsRequest req)
	{
		byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(req.Get("udid") ?? ""));
		StringBuilder uuid = new StringBuilder();
		foreach (byte b in hash) {
			uuid.Append(b.ToString("x2"));
		}
		return TwsXml.Response(new XElement("uuid", uuid.ToString()));
	}
}
