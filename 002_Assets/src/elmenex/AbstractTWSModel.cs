using System.Collections;
using QuameVio.Service;

/// <summary>
/// Base for models that load through one service request: check network, run the request, then hand
/// a successful result to the subclass.
/// </summary>
public abstract class AbstractTWSModel<LoadRequestType> : AbstractCoLoadableModel where LoadRequestType : ServiceRequest {
	protected AccountModel AccountModel {
		get { return ServiceLocator.Get.GetService<AccountModel>(); }
	}
	
	protected NetworkAccessModel NetworkAccessModel {
		get { return ServiceLocator.Get.GetService<NetworkAccessModel>(); }
	}
	
	protected override IEnumerator DoLoadCoroutine() {
		NetworkAccessModel na = NetworkAccessModel;
		// Cleared first so an error from an earlier load does not outlive this attempt.
		ClearError();
		
		// first make sure we have NW access
		if (!na.CheckAndUpdateNetworkReachability()) {
			LoadFail(ErrorType.NETWORK, "Unable to access quavovel service");
			yield break;
		}
		
		// create and process the load request
		LoadRequestType req = CreateLoadRequest();
		yield return StartCoroutine(req.Execute(this));
		
		// if successful, process the response
		if (req.IsError) {
			if (req.ErrorType == ErrorType.NETWORK) {
				// report to the access model that there's an issue with connectivity
				na.ReportNetworkUnreachable();
			}
			LoadFail(req.ErrorType, req.Error);
		}
		else {
			// Runs before LoadSuccess so the data is in place when success is signalled.
			ProcessSuccessResponse(req);
			LoadSuccess();
		}
		
	}
	
	protected abstract LoadRequestType CreateLoadRequest();
	
	///<summary>
	/// Processes the given request as a success response.
	///</summary>
	protected abstract void ProcessSuccessResponse(LoadRequestType req);
	
}
