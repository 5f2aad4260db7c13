// Stand-in for Prime31's Etcetera Android plugin (native Android dialogs, e-mail composer, review prompt):
// each call is logged and nothing is shown.
using UnityEngine;

public static class EtceteraAndroid
{
	public static void showProgressDialog(string title, string message) { Debug.Log("EtceteraAndroid.showProgressDialog " + title + " " + message); }
	public static void hideProgressDialog() { Debug.Log("EtceteraAndroid.hideProgressDialog"); }
	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML) { Debug.Log("EtceteraAndroid.showEmailComposer " + toAddress + " " + subject); }
	public static void askForReview(int daysUntilFirstAsk, int hoursBetweenAsks, int daysBetweenAsks, string title, string message, string bundleId) { Debug.Log("EtceteraAndroid.askForReview " + title); }
}
