// Stand-in for Unity's WWW and WWWForm: real HTTP requests, every one through the HTTP proxy named by
// the setting APP_SERVER (the server stand-in), so no request leaves this machine; file:// reads the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		internal readonly List<(string field, byte[] data, string file, string mime)> files = new List<(string, byte[], string, string)>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			files.Add((fieldName, contents, fileName, mimeType));
		}

		internal HttpContent Content()
		{
			if (files.Count == 0) return new FormUrlEncodedContent(fields);
			var multi = new MultipartFormDataContent();
			foreach (var f in fields) multi.Add(new StringContent(f.Value, Encoding.UTF8), f.Key);
			foreach (var f in files)
			{
				var part = new ByteArrayContent(f.data);
				part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.mime ?? "application/octet-stream");
				multi.Add(part, f.field, f.file ?? "file.dat");
			}
			return multi;
		}
	}

	public sealed class WWW
	{
		static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();
		readonly byte[] body = new byte[0];
		readonly string failure;

		public WWW(string url) : this(url, null) { }

		/// <summary>
		/// The whole request runs and blocks inside this constructor, unlike Unity's WWW, which
		/// starts it and returns at once.
		/// </summary>
		public WWW(string url, WWWForm form)
		{
			try
			{
				if (url.StartsWith("file://"))
				{
					var path = Uri.UnescapeDataString(url.Substring("file://".Length));
					if (File.Exists(path)) body = File.ReadAllBytes(path);
					else failure = "Couldn't open file " + path;
				}
				else if (!url.StartsWith("http://") && !url.StartsWith("https://")) failure = "Unsupported URL " + url;
				else if (Player.Offline) failure = "Cannot resolve destination host";
				else
				{
					var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url.Replace(" ", "%20"));
					if (form != null) request.Content = form.Content();
					using (var response = Client().Send(request))
					{
						body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
						if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e) when (e is HttpRequestException || e is IOException || e is System.Threading.Tasks.TaskCanceledException || e is UriFormatException)
			{
				failure = e.Message;
			}
		}

		static HttpClient Client()
		{
			var proxy = Environment.GetEnvironmentVariable("APP_SERVER") ?? "http://127.0.0.1:5080";
			lock (clients)
			{
				if (!clients.TryGetValue(proxy, out var client))
				{
					var handler = new HttpClientHandler { Proxy = new WebProxy(proxy), UseProxy = true };
					clients[proxy] = client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(30) };
				}
				return client;
			}
		}

		/// <summary>
		/// Always true, since the constructor has already finished the request; in Unity it stays
		/// false until the download completes.
		/// </summary>
		public bool isDone { get { return true; } }
		public string error { get { return failure; } }
		public byte[] bytes { get { return body; } }
		public string text
		{
			get
			{
				var s = Encoding.UTF8.GetString(body);
				return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
			}
		}
		public Texture2D texture { get { return new Texture2D(body); } }
	}
}
