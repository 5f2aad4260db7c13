/*
 * Supplies the account UUID by hashing the device identifier with HashMD5. On load it reuses the
 * UUID stored in PlayerPrefs if it equals that hash; otherwise the base coroutine sends a
 * new-account request, and the UUID from a successful reply is stored in PlayerPrefs. Unloading
 * clears the cached UUID, so the UUID getter hashes the identifier again.
 */
using System.Collections;
using UnityEngine;

public class TWAccountModel : AbstractTWSModel<GetNewAccountRequest>, AccountModel {
	
	private string m_uuid;

	private string m_udid;

	private string m_editorUDID 		= "a1000000000000000000000";

	const string PROP_TW_UUID 			= "twUUID";
	
	public string UUID {
		get {
			if (m_uuid == null) {
				m_uuid = CalcUUID();
			}
			return m_uuid;
		}
	}

	public NetworkHealthCheckRequest CreateHealthCheckRequest() {
		return CreateLoadRequest();
	}

	private string CalcUUID() {
		return TWUtils.HashMD5(UDID);
	}

	protected override IEnumerator DoLoadCoroutine() {
		string storedUUID = PlayerPrefs.GetString(PROP_TW_UUID);
		if (storedUUID != null) {
			storedUUID = storedUUID.Trim();
			// A stored value counts only when it equals the freshly computed hash; a blank or
			// different value falls through to a server request.
			if (storedUUID.Length > 0 && storedUUID == CalcUUID()) {
				m_uuid = storedUUID;
				LoadSuccess();
				yield break;
			}
		}
		
		yield return StartCoroutine(base.DoLoadCoroutine());
	}

	protected override GetNewAccountRequest CreateLoadRequest() {
		return GetAccountService().GetNewAccount(UDID);
	}

	protected override void ProcessSuccessResponse(GetNewAccountRequest req) {
		m_uuid = req.UUID;
		PlayerPrefs.SetString(PROP_TW_UUID, m_uuid);
	}

	private AccountService GetAccountService() {
		return ServiceLocator.Get.GetService<AccountService>();
	}

	public string UDID {
		get {
			if (m_udid == null) {
				// Outside the editor the identifier is lowercased, so the hashed input can differ
				// between editor and device runs.
				if (Application.isEditor) {
					m_udid = SystemInfo.deviceUniqueIdentifier;
				} else {
					m_udid = SystemInfo.deviceUniqueIdentifier.ToLower();
				}
			}
			return m_udid;
		}
	}




	protected override void DoUnload() {
		m_uuid = null;
	}
	
}
