using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

// The test run's one install of the game, as on a phone: the shipped StreamingAssets with
// ServerCfg.txt pointing at the server stand-in (started once on free loopback ports) and one
// writable folder. PathMgr and the managers read these once per run.
public static class TestEnv
{
	public static string ServerRoot, Streaming, Persistent;
	public static int HttpPort, TcpPort;
	static ServerStandIn server;

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public static void Copy(string from, string to)
	{
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
		{
			string target = Path.Combine(to, Path.GetRelativePath(from, file));
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(file, target, true);
		}
	}

	// The server goes down (an unreachable server) and comes back on the same ports.
	public static void StopServer()
	{
		server.Stop();
	}

	public static void StartServer()
	{
		server = new ServerStandIn();
		server.Start(ServerRoot, HttpPort, TcpPort);
	}

	// Writes a file into the server's folder (path relative to it).
	public static void Serve(string path, string text)
	{
		string file = Path.Combine(ServerRoot, path);
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllText(file, text);
	}

	// The start up to the running game: splash, update check, Lua, GameStart.
	public static bool StartGame()
	{
		EngineHost.LoadLevel(0);
		return EngineHost.RunUntil(Host.Started, 3000);
	}

	// An empty scene, an empty writable folder, and a server whose resources are the package's.
	public static void Fresh()
	{
		if (server == null)
		{
			string root = Path.Combine(Path.GetTempPath(), "gametest" + Guid.NewGuid().ToString("N"));
			ServerRoot = Path.Combine(root, "server");
			Streaming = Path.Combine(root, "StreamingAssets");
			Persistent = Path.Combine(root, "PersistentData");
			Copy(Path.Combine(AppContext.BaseDirectory, "StreamingAssets"), Streaming);
			HttpPort = FreePort();
			TcpPort = FreePort();
			File.WriteAllText(Path.Combine(Streaming, "Config/ServerCfg.txt"), "ResServer|127.0.0.1:" + HttpPort
				+ "|AppServer|127.0.0.1|AppPort|" + TcpPort + "|UserServer|127.0.0.1:" + HttpPort);
			server = new ServerStandIn();
			server.Start(ServerRoot, HttpPort, TcpPort);
		}
		// Each test is a new start of the app: what an earlier start loaded goes, as ReleaseGame lets it go.
		LoadMgr.Destroy();
		LuaScriptMgr.Instance.Destroy();
		LuaHelper.Close = false;
		EngineHost.Reset();
		Host.Setup(Streaming, Persistent);
		if (Directory.Exists(Persistent))
			Directory.Delete(Persistent, true);
		Directory.CreateDirectory(Persistent);
		if (Directory.Exists(ServerRoot))
			Directory.Delete(ServerRoot, true);
		Copy(Path.Combine(Streaming, "Resources/Android"), Path.Combine(ServerRoot, "resource/Android"));
		Directory.CreateDirectory(Path.Combine(ServerRoot, "file_server"));
	}
}
