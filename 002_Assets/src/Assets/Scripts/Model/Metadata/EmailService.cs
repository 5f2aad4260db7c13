/*
 * Email sending contract, including a client-setup check and a contact message.
 */
using UnityEngine;

public interface EmailService{
	
	void SendEmail(string to, string subject, string body);
	
	bool IsEmailClientSetup();
	
	void SendContactUsEmail(string gameName, string handle, string version);
}
