using System;

public interface LoadableModel : Model, CoLoadableModel
{
	bool IsLoaded { get; }

	bool IsLoadInProgress { get; }

	bool IsError { get; }

	ErrorType ErrorType { get; }

	string ErrorMessage { get; }

	event EventHandler LoadSucceeded;

	event EventHandler LoadFailed;

	void Load();

	void Reload();

	void Unload();
}
