/// <summary>
/// Handles the end of a TTLoader's load.
/// </summary>
public delegate void TTLoaderEventHandler<T>(object sender, TTLoaderEventArgs<T> args);
