/*
 * Service contract that reports the app version name and the carrier name, MCC and MNC.
 */
using UnityEngine;

public interface VersionService
{
    string GetVersionName();
	
	string CarrierName();
	string CarrierMCC();
	string CarrierMNC();
}
