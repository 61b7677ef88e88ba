using System;
using System.Net;
using System.Net.Http;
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

	public virtual void Dispose() {
		Assert.Empty(Engine.Errors);
	}
}
