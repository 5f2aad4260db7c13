/// <summary>
/// Concrete placeholder implementation of the Email Service to be used platforms where email functionality is not available.
/// </summary>
public class PlaceholderEmailService : EmailService
{
    public void SendEmail(string to, string subject, string body)
    {
        // Not supported... Maybe when no email composer supported by operating system
    }
    /// <summary>
    /// Returning false lets callers find out before calling that SendEmail and SendContactUsEmail
    /// do nothing here.
    /// </summary>
    public bool IsEmailClientSetup()
    {
        // Not supported... Maybe when no email composer supported by operating system
        return false;
    }
    public void SendContactUsEmail(string gameName, string handle, string version)
    {
        // Not supported... Maybe when no email composer supported by operating system
    }
}
