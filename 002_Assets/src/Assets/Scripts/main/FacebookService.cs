/*
 * Social posting contract: Init, a connection check, log in and log out, posts that are plain,
 * linked or linked with an image, and a success event.
 */
using UnityEngine;
public interface FacebookService
{
    event System.EventHandler FacebookPostSuccess;
    void Init();
    bool IsConnectionValid();
    void LogIn();
    void LogOut();
    void PostMessage(string message);
    void PostMessageWithLink(string message, string link, string linkName);
    void PostMessageWithLinkAndImage(string message, string link, string linkName, string linkToImage);
}
