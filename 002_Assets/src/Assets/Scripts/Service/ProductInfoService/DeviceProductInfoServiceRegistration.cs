/*
 * Registers DeviceProductInfoService as the ProductInfoService, and copies a name given through
 * SetProductName onto each service it configures.
 */
using QuameVio.Service;

public class DeviceProductInfoServiceRegistration : FactoryServiceRegistration<ProductInfoService, DeviceProductInfoService>
{
	private string m_PassedProductName;

	public DeviceProductInfoServiceRegistration SetProductName(string[] s)
	{
		// Only the first array element is kept, so an empty array throws here.
		m_PassedProductName = s[0];
		return this;
	}
	
	protected override object ConfigureService(object service)
	{
		if(m_PassedProductName != null)
			(service as DeviceProductInfoService).ProductName = m_PassedProductName;

		return service;
	}

}
