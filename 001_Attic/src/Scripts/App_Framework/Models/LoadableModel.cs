using System;

/// <summary>
/// A model whose data is loaded (and reloaded, unloaded)
/// and that tells when a load succeeded or failed.
/// </summary>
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
