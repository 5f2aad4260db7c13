public delegate void TTLoaderEventHandler<T>(object sender, TTLoaderEventArgs<T> args);
