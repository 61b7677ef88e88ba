// Stand-in for Unity's WWW and WWWForm: a real HTTP GET or POST with HttpClient, done at once.
// Requests go where the URL says; a run reaches the server stand-in through the proxy setting.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine {

	public class WWWForm {
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
	}

	public class WWW : IDisposable {
		/// <summary>Null on success, else the failure.</summary>
		public string error;
		public string text = string.Empty;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form) {
			try {
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) }) {
					HttpResponseMessage response = form == null
						? client.GetAsync(url).GetAwaiter().GetResult()
						: client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
					text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) {
				error = e.GetBaseException().Message;
			}
		}

		public void Dispose() { }
	}
}
