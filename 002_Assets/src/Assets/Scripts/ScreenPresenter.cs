/*
 * Base for presenters tied to a Place. In Awake, each one registers with the scene's
 * MBPlacePresenterRegistry, which must exist. GoToPlace hands navigation to the AppController
 * service.
 */
using UnityEngine;

public abstract class ScreenPresenter<ModelType, ViewType>
    : MBGenericViewComponentPresenter<ModelType, ViewType>,
      Presenter,
      PlacePresenter
    where ModelType : class, Model
    where ViewType : class, View
{
    public abstract Place Place { get; }

    public void Awake()
    {       
        PlacePresenterRegistry registry = (PlacePresenterRegistry)FindObjectOfType(typeof(MBPlacePresenterRegistry));
        registry.RegisterPresenter(this);
    }

    protected virtual bool GoToPlace(Place place)
    {
        return ServiceLocator.Get.GetService<AppController>().GoToPlace(place);
    }
}
