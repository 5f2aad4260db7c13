using System;

/** A test through the host: the server stand-in and the game started on its main menu, stopped after. */
public abstract class HostTest : IDisposable
{
	protected TwsServer m_server;
	protected GameHost m_host;

	protected HostTest()
	{
		string dir = TestSetup.NewRunFolder();
		m_server = TestSetup.StartServer();
		m_host = new GameHost(m_server.Url, dir);
		m_host.Start();
	}

	public void Dispose()
	{
		UnityEngine.PlayerLoop.Stop();
		m_server.Stop();
	}
}
