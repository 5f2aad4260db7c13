using System;

public class TTLoaderEventArgs<T> : EventArgs {
	TTLoader<T> m_loader;

	public TTLoaderEventArgs(TTLoader<T> loader) {
		m_loader = loader;
	}

	public TTLoader<T> Loader {
		get{
			return m_loader;
		}
	}
}
