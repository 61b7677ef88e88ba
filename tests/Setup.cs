using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using UnityStub;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with empty player preferences and no route to any outside host, and
/// fails if a script threw.</summary>
public abstract class GameTest : IDisposable {
	protected GameTest() {
		PlayerPrefs.UseFile(null);
		Application.platform = RuntimePlatform.Android;
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
	}

	protected static ss_user User { get { return GameObject.Find("0_user").GetComponent<ss_user>(); } }
	protected static ss_user_betManager Bet { get { return GameObject.Find("0_user").GetComponent<ss_user_betManager>(); } }
	protected static string Text(string path) { return Driver.Find(path).GetComponent<UILabel>().text; }

	/// <summary>The main menu, right until the competition's title, then play.</summary>
	protected static void Play(string title) {
		Driver.Start();
		for (int i = 0; i < 10 && Text("label_nowSim") != title; i++) Driver.Click("btn_right");
		Driver.Click("btn_play");
		Driver.Wait(2f);
	}

	/// <summary>The server stand-in on a free port of this machine, every request routed to it.</summary>
	protected static RankServer StartServer() {
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		RankServer server = new RankServer();
		server.Start(port);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		return server;
	}

	public virtual void Dispose() {
		Assert.Empty(Engine.Errors);
	}
}
