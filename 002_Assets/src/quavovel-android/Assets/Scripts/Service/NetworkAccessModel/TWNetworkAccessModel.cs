/*
 * Supplies the network health check request by delegating to the account model. The account model
 * is fetched once from the service locator and cached as TWAccountModel.
 */
using QuameVio.Service;
using RenleNo.Engine;
using RenleNo.Engine.Controller;
using RenleNo.Engine.Service;
using UnityEngine;

public class TWNetworkAccessModel : HealthCheckNetworkAccessModel {	
	
	protected override NetworkHealthCheckRequest CreateHealthCheckRequest() {
		return GetAccountModel().CreateHealthCheckRequest();
	}
	
	private TWAccountModel m_accountModel;
	private TWAccountModel GetAccountModel()
	{
		if (m_accountModel == null) {
			m_accountModel = ServiceLocator.Get.GetService<AccountModel>() as TWAccountModel;		
		}
		return m_accountModel;
	}

	

}
