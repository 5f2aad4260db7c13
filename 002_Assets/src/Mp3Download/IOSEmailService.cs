/*
 * Builds the same contact-us body as the Android service, with the handle, device model, operating
 * system and version after two blank lines, but here SendEmail has an empty body and
 * IsEmailClientSetup returns false.
 */
using UnityEngine;

public class IOSEmailService : EmailService
{

    public void SendEmail (string to, string subject, string body)
    {
    }

    public bool IsEmailClientSetup ()
    {
        return false;
    }

    public void SendContactUsEmail (string gameName, string handle, string version)
    {
        string body = string.Empty;
        body += "\r\n\r\nUsername: " + handle;
        body += "\r\nDevice: " + SystemInfo.deviceModel;
        body += "\r\nFirmware: " + SystemInfo.operatingSystem;
        body += "\r\nRevision: " + version;
        SendEmail ("support@studio.example", "Contact QuavoVel - " + gameName, body);
    }
}
