// Stand-in of the engine's WWW and WWWForm: a real HTTP request, made in the background.
// The env setting GAME_WWW_BASE (e.g. http://127.0.0.1:8088) replaces the scheme and host of every
// request; without it nothing is sent and the request ends at once with the error "no network".
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();

		volatile bool done;

		// null when the request worked.
		public string error { get; private set; }

		// The body of the answer; "" before it came.
		public string text { get; private set; }

		// A yielded WWW waits until this is true.
		public bool isDone { get { return done; } }

		public WWW(string url) : this(url, null, null)
		{
		}

		// With postData the request is a POST, else a GET.
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			text = "";
			string server = Environment.GetEnvironmentVariable("GAME_WWW_BASE");
			if (string.IsNullOrEmpty(server))
			{
				error = "no network";
				done = true;
				return;
			}
			string target = server.TrimEnd('/') + new Uri(url).PathAndQuery;
			HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, target);
			if (postData != null)
				request.Content = new ByteArrayContent(postData);
			if (headers != null)
			{
				foreach (KeyValuePair<string, string> header in headers)
				{
					if (request.Content != null && header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
						request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
					else
						request.Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
			}
			Task.Run(() => Send(request));
		}

		async Task Send(HttpRequestMessage request)
		{
			try
			{
				HttpResponseMessage response = await client.SendAsync(request);
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			done = true;
		}
	}

	// The fields of a form POST, sent as application/x-www-form-urlencoded.
	public class WWWForm
	{
		readonly StringBuilder fields = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (fields.Length > 0)
				fields.Append('&');
			fields.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value ?? ""));
		}

		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(fields.ToString()); }
		}

		// A new dictionary each time; the caller adds its own headers to it.
		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> result = new Dictionary<string, string>();
				result["Content-Type"] = "application/x-www-form-urlencoded";
				return result;
			}
		}
	}
}
