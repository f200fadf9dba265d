// Stand-in for the engine's WWW, WWWForm and NetworkPlayer (UnityEngine). WWW makes real HTTP requests; $UNITY_HOSTS
// ("203.0.113.11=127.0.0.1:5080,...") points a host the scripts name at this machine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
		public Hashtable headers { get { return new Hashtable { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)))); }
		}
	}

	public class WWW : IDisposable
	{
		/// <summary>
		/// Requests here fail after ten seconds, and the timeout message ends up in error; Unity's
		/// WWW has no such time limit.
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<HttpResponseMessage> request;
		byte[] body;
		string failure;
		public string url { get; private set; }

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			this.url = url;
			try
			{
				HttpRequestMessage m = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, MapHost(url));
				string tmpType = null;
				if (headers != null) foreach (DictionaryEntry h in headers)
				{
					if (string.Equals(h.Key + "", "Content-Type", StringComparison.OrdinalIgnoreCase)) tmpType = h.Value + "";
					else m.Headers.TryAddWithoutValidation(h.Key + "", h.Value + "");
				}
				if (postData != null)
				{
					m.Content = new ByteArrayContent(postData);
					m.Content.Headers.TryAddWithoutValidation("Content-Type", tmpType ?? "application/x-www-form-urlencoded");
				}
				request = client.SendAsync(m);
			}
			catch (Exception e) { failure = e.Message; }
		}

		static string MapHost(string url)
		{
			Uri u = new Uri(url);
			foreach (string pair in (Environment.GetEnvironmentVariable("UNITY_HOSTS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] kv = pair.Split('=');
				if (kv.Length == 2 && string.Equals(kv[0].Trim(), u.Host, StringComparison.OrdinalIgnoreCase))
				{
					return u.Scheme + "://" + kv[1].Trim() + u.PathAndQuery;
				}
			}
			return url;
		}

		public bool isDone
		{
			get
			{
				if (failure != null || body != null) return true;
				if (!request.IsCompleted) return false;
				try
				{
					HttpResponseMessage r = request.Result;
					body = r.Content.ReadAsByteArrayAsync().Result;
					if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (AggregateException e) { failure = e.InnerException.Message; }
				return true;
			}
		}
		internal void Wait() { while (!isDone) System.Threading.Thread.Sleep(1); }
		public string error { get { Wait(); return failure; } }
		public byte[] bytes { get { Wait(); return body ?? new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		/// <summary>
		/// Progress is only 0 or 1 here, unlike Unity, which reports the fraction downloaded while
		/// the request runs.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
		/// <summary>
		/// Dispose does nothing here, so a pending request keeps running, unlike Unity, where
		/// disposing a WWW aborts it.
		/// </summary>
		public void Dispose() { }
	}

	public struct NetworkPlayer
	{
		public int index;
		public override string ToString() { return index.ToString(); }
	}

	// The legacy networking: this process never starts a legacy connection, so it is no server and has no peer that an
	// RPC could reach.
	public enum RPCMode { Server, Others }

	public static class Network
	{
		public static bool isServer;
		public static NetworkPlayer player;
	}

	public class NetworkView : Behaviour
	{
		public void RPC(string name, RPCMode mode, params object[] args) { }
		public void RPC(string name, NetworkPlayer target, params object[] args) { }
	}
}
