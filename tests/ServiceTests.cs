using UnityEngine;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void AFactoryRegistrationCreatesAComponentOrAPlainObject()
	{
		GameObject loader = new GameObject("loader", typeof(TWAppServiceLoader));
		try
		{
			Assert.IsType<InMemPlaceHistoryModel>(ServiceLocator.Get.GetService<PlaceHistoryModel>());
			SongMgmtAppModel model = ServiceLocator.Get.GetService<SongMgmtAppModel>();
			Assert.NotNull(model.gameObject);
			Assert.Same(model, ServiceLocator.Get.GetService<SongMgmtAppModel>());
		}
		finally
		{
			Object.Destroy(loader);
		}
	}
}
