using System.Collections;

public class TWCheckHandleModel : AbstractCoLoadableModel, CheckHandleModel {
	private string m_handle;
	private CheckHandleRequestStatus m_status = CheckHandleRequestStatus.NONE;

	public string Handle {
		get { return m_handle; }
	}

	public CheckHandleRequestStatus CheckHandleRequestStatus {
		get { return m_status; }
	}

	public void CheckHandle(string handle) {
		Unload();
		m_handle = handle;
		m_status = CheckHandleRequestStatus.CHECKING;
		Load();
	}

	protected override IEnumerator DoLoadCoroutine() {
		string uuid = ServiceLocator.Get.GetService<AccountModel>().UUID;
		CheckHandleRequest req = ServiceLocator.Get.GetService<CheckHandleService>().CheckHandle(uuid, m_handle);
		yield return StartCoroutine(req.Execute(this));
		if (req.IsError) {
			m_status = CheckHandleRequestStatus.REQUEST_FAILED;
			LoadFail(req.ErrorType, req.Error);
		} else {
			m_status = req.IsAvailable ? CheckHandleRequestStatus.HANDLE_AVAILABLE : CheckHandleRequestStatus.HANDLE_UNAVAILABLE;
			LoadSuccess();
		}
	}

	protected override void DoUnload() {
		StopAllCoroutines();
		m_handle = null;
		m_status = CheckHandleRequestStatus.NONE;
	}
}
