// Stand-in of the game's analytics server: answers AnalyticsCheck's session-start and event POSTs
// on 127.0.0.1 and prints what each one carried. Port: the first argument or ANALYTICS_PORT (default 8088).
using System;
using System.IO;
using System.Net;
using System.Text;

/// <summary>
/// Handles loopback requests one at a time, printing each method, path, key presence and decoded
/// form fields; only POSTs ending /sessionstart or /events get 200, others 404.
/// </summary>
public static class AnalyticsServer
{
	static int Main(string[] args)
	{
		string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("ANALYTICS_PORT") ?? "8088";
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("analytics server on http://127.0.0.1:" + port);
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			string path = context.Request.Url.AbsolutePath;
			bool known = context.Request.HttpMethod == "POST" && (path.EndsWith("/sessionstart") || path.EndsWith("/events"));
			Console.WriteLine((known ? "" : "refused ") + context.Request.HttpMethod + " " + path + " " + (context.Request.Headers["Authorization"] != null ? "(authorized)" : "(no key)"));
			foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = pair.Split('=', 2);
				Console.WriteLine("  " + WebUtility.UrlDecode(parts[0]) + " = " + (parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : ""));
			}
			Console.Out.Flush();
			context.Response.StatusCode = known ? 200 : 404;
			byte[] answer = Encoding.UTF8.GetBytes(known ? "{\"status\":\"ok\"}" : "{\"status\":\"unknown\"}");
			context.Response.OutputStream.Write(answer, 0, answer.Length);
			context.Response.Close();
		}
	}
}
