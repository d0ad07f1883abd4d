/*
 * Tests the recommended-game panel end to end against a Python stub server that is set as the HTTP
 * proxy. The first start must show a listed game, and clicking it must print that game's URL and
 * an analytics event and hide the panel. After the server is killed, a new start must end with an
 * empty list and nothing shown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TuiJianTests
{
	/// <summary>
	/// Setting this private static list to null makes the next start load it again, and a non-null
	/// value shows that the load has finished.
	/// </summary>
	static FieldInfo tuiJianList = typeof(TuiJianGame).GetField("tuiJianList", BindingFlags.NonPublic | BindingFlags.Static);

	/// <summary>
	/// Port 0 makes the OS pick a free port, which is released again for the stub to bind.
	/// </summary>
	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	static void WaitFor(Func<bool> done)
	{
		// Runs frames until the condition holds or 20 seconds pass, with no failure on timeout, so
		// the asserts that follow report it.
		for (Stopwatch wait = Stopwatch.StartNew(); wait.Elapsed.TotalSeconds < 20 && !done(); )
		{
			Host.Frame();
		}
	}

	// a new start of the program, which loads the list again
	static TuiJianGame Start(int proxyPort)
	{
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + proxyPort);
		tuiJianList.SetValue(null, null);
		return Scene.Start().tuiJianGame;
	}

	[Fact]
	public void PanelShowsAListedGameAndOpensIt()
	{
		int port = FreePort();
		string server = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/tuijian/server.py");
		using (Process process = Process.Start("python3", server + " " + port))
		{
			try
			{
				WaitFor(() => IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(point => point.Port == port));
				TuiJianGame tuiJianGame = Start(port);
				WaitFor(() => tuiJianGame.gameName.gameObject.activeInHierarchy);
				Assert.True(tuiJianGame.gameIcon.gameObject.activeInHierarchy);
				Assert.Equal(new Rect(0f, 0f, 64f, 48f), tuiJianGame.gameIcon.sprite.rect);
				string name = tuiJianGame.gameName.text.Replace("已上线\r\n<点击下载>", "");
				string output = Scene.Output(tuiJianGame.OnTuiJianClick);
				// The game is found by its name as the first comma field of a line, and the fourth
				// field holds its URL.
				string line = Array.Find(File.ReadAllLines(Path.Combine(Path.GetDirectoryName(server), "TuiJian/srx.txt")), l => l.StartsWith(name + ","));
				Assert.Contains("open URL: " + line.Split(',')[3], output);
				Assert.Contains("analytics: Event(999)", output);
				Assert.False(tuiJianGame.gameObject.activeSelf);
			}
			finally
			{
				process.Kill();
			}
		}
		TuiJianGame unreached = Start(port);
		WaitFor(() => tuiJianList.GetValue(null) != null);
		Assert.Empty((System.Collections.IList)tuiJianList.GetValue(null));
		Assert.False(unreached.gameIcon.gameObject.activeInHierarchy);
		Assert.False(unreached.gameName.gameObject.activeInHierarchy);
	}
}
