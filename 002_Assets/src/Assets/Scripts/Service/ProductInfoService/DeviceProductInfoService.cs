/// <summary>
/// Stores one product name, preset to a fixed default, and returns it from both the property and
/// GetProductName.
/// </summary>
public class DeviceProductInfoService : ProductInfoService
{
	private string m_ProductName = "QuavoVel Undefined";

	public string ProductName 
	{
		get {
			return m_ProductName;
		}
		set {
			m_ProductName = value;
		}
	}

	public string GetProductName()
	{
		return ProductName;
	}
	
}
