using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ListPresenterTests
{
	[Fact]
	public void RecentLocationsListShowsOneCellPerModelLocation()
	{
		TestSetup.NewRunFolder();
		GameObject modelObj = new GameObject("recent-locations", typeof(FakeRecentLocationsModel), typeof(GenericMBServiceRegistration<RecentLocationsModel>));
		FakeRecentLocationsModel model = modelObj.GetComponent<FakeRecentLocationsModel>();
		model.m_fakeLoadLatencySeconds = 0;
		modelObj.GetComponent<GenericMBServiceRegistration<RecentLocationsModel>>().RegisterService(ServiceLocator.Get);
		model.Load();
		PlayerLoop.Run(0.5f);
		Assert.True(model.IsLoaded);

		// the cell prefab: list button, background, content and presenter on one object, its label a child
		GameObject cell = new GameObject("cell", typeof(ContainerClippingUIListButton), typeof(CellViewBkg), typeof(RecentLocationCellView), typeof(RecentLocationCellPresenter));
		cell.SetActive(false);
		cell.GetComponent<RecentLocationCellPresenter>().m_lineBreakAtChars = 0;
		GameObject label = new GameObject("label", typeof(SpriteText));
		label.transform.parent = cell.transform;
		cell.GetComponent<RecentLocationCellView>().m_locationLabel = label.GetComponent<SpriteText>();

		GameObject listObj = new GameObject("list", typeof(RecentLocationsListView), typeof(RecentLocationsListPresenter));
		RecentLocationsListView view = listObj.GetComponent<RecentLocationsListView>();
		view.m_scrollList = new GameObject("scroll", typeof(UIScrollList)).GetComponent<UIScrollList>();
		view.m_cellFactory = new GameObject("factory", typeof(RecentLocationCellFactory)).GetComponent<RecentLocationCellFactory>();
		view.m_cellFactory.m_prefab = cell.GetComponent<RecentLocationCellView>();

		RecentLocationsListPresenter presenter = listObj.GetComponent<RecentLocationsListPresenter>();
		presenter.Reset();
		presenter.Bind();
		presenter.Go();

		List<TWLocationInfo> locations = model.RecentLocations;
		Assert.Equal(locations.Count, presenter.NumItemsPresented);
		Assert.Equal(locations.Count, view.ScrollList.Count);
		for(int i = 0; i < locations.Count; i++){
			RecentLocationCellView cellView = (RecentLocationCellView)view.GetItem(i);
			Assert.Equal(locations[i].ToDefaultDisplayString(), cellView.LocationLabel.Text);
		}

		presenter.Unbind();
		ServiceLocator.Get.UnregisterService<RecentLocationsModel>();
		Object.Destroy(listObj);
		Object.Destroy(cell);
		Object.Destroy(modelObj);
	}
}
