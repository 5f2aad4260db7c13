public interface GenericPresenter<ModelType, ViewType> : Presenter
	where ModelType : class
	where ViewType : class
{
	ModelType Model { get; set; }

	ViewType View { get; }

	void GoWith(ModelType model);
}
