using System;
using UnityEngine;
using Xunit;

public class AvatarModelTests
{
	// As the menu scene shows it: the avatar presenter loads the model.
	static CyneVikModel ShowAvatar()
	{
		CyneVikModel avatarModel = ServiceLocator.Get.GetService<CyneVikModel>();
		GameObject avatar = new GameObject("avatar", typeof(CyneVikPresenterComponent), typeof(CyneVikMonoPresenter));
		avatar.GetComponent<CyneVikPresenterComponent>().AvatarPresenter.InitWith(avatarModel,
			ServiceLocator.Get.GetService<LoadingIndicatorFacade>());
		PlayerLoop.Run(0.2f);
		return avatarModel;
	}

	[Fact]
	public void ANewAvatarWearsTheDefaultOutfitOfTheFirstBodyAndSavesIt()
	{
		TestSetup.NewRunFolder();
		GameHost.RegisterPrefabs();
		GameObject loader = new GameObject("loader", typeof(DLServiceLoader));
		try
		{
			CyneVikModel avatarModel = ShowAvatar();

			Assert.True(avatarModel.IsLoaded);
			Assert.Equal(DLAvatarBodyTypes.MALE, avatarModel.Config.BodyType);
			Assert.Equal(new int[]{ 1, 2, 3 }, avatarModel.Config.ItemIds);
			Assert.Contains("\"ItemIds\":[1,2,3]", PlayerPrefs.GetString("cyneVikConfig"));
		}
		finally
		{
			UnityEngine.Object.Destroy(loader);
		}
	}

	[Fact]
	public void AWornItemReplacesTheItemOfItsTypeAndIsWornAtTheNextStart()
	{
		TestSetup.NewRunFolder();
		GameHost.RegisterPrefabs();
		GameObject loader = new GameObject("loader", typeof(DLServiceLoader));
		GameObject nextLoader = null;
		try
		{
			CyneVikModel avatarModel = ShowAvatar();
			int updates = 0;
			avatarModel.ConfigUpdated += delegate { updates++; };

			avatarModel.WearItem(5);
			PlayerLoop.Run(0.2f);

			Assert.Equal(1, updates);
			Assert.Equal(5, avatarModel.GetOutfitItem(DLAvatarItemTypes.TOP).ItemId);
			Assert.Equal(new int[]{ 1, 3, 5 }, Sorted(avatarModel.Config.ItemIds));

			UnityEngine.Object.Destroy(loader);
			nextLoader = new GameObject("loader", typeof(DLServiceLoader));
			CyneVikModel nextAvatarModel = ShowAvatar();

			Assert.NotSame(avatarModel, nextAvatarModel);
			Assert.Equal(new int[]{ 1, 3, 5 }, Sorted(nextAvatarModel.Config.ItemIds));
		}
		finally
		{
			UnityEngine.Object.Destroy(loader);
			UnityEngine.Object.Destroy(nextLoader);
		}
	}

	static int[] Sorted(int[] ids)
	{
		int[] sorted = (int[])ids.Clone();
		Array.Sort(sorted);
		return sorted;
	}
}
