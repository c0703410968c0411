// Stand-in for the game's own web servers (the app-status check and the device registration, both in
// GameManager's PostRequest / PostRequest_Ellevio): a small HTTP server on 127.0.0.1 only.
//   POST /app_installer/mobile_api.php?function=getAppStatus&app_key=... -> {"isGameAnalytics":1,"status":"active"}
//   POST / (form fields androidid, fcmid, model, ...)                     -> {"success":1,"androidid":"..."}
// Point the game at it with FHC_SERVER=http://127.0.0.1:<port>.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public class AppStatusServer
{
	public const string AppStatusPath = "/app_installer/mobile_api.php";

	// What getAppStatus answers: 1 lets the menu open, anything else keeps the game on its loading screen.
	public int IsGameAnalytics = 1;
	public string Status = "active";

	readonly HttpListener listener;
	readonly Thread thread;

	public int Port { get; private set; }

	AppStatusServer(int port)
	{
		Port = port;
		listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		thread = new Thread(Serve);
		thread.IsBackground = true;
	}

	public static AppStatusServer Start(int port)
	{
		AppStatusServer server = new AppStatusServer(port);
		server.listener.Start();
		server.thread.Start();
		return server;
	}

	public void Stop()
	{
		listener.Close();
		thread.Join();
	}

	// Entry for a host program: Run(new[] { "8099" }) serves on that port until Ctrl+C.
	public static void Run(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8099;
		AppStatusServer server = Start(port);
		Console.WriteLine("App-status server on http://127.0.0.1:" + port + "/ (Ctrl+C stops it)");
		ManualResetEvent stop = new ManualResetEvent(false);
		Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
		stop.WaitOne();
		server.Stop();
	}

	void Serve()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (HttpListenerException)
			{
				return;
			}
			catch (ObjectDisposedException)
			{
				return;
			}
			catch (InvalidOperationException)
			{
				return;
			}
			Answer(context);
		}
	}

	void Answer(HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		int code = 200;
		Dictionary<string, object> body = new Dictionary<string, object>();
		if (request.HttpMethod != "POST")
		{
			code = 405;
			body["error"] = "POST only";
		}
		else if (request.Url.AbsolutePath == AppStatusPath)
		{
			string function = request.QueryString["function"];
			if (function == "getAppStatus")
			{
				body["isGameAnalytics"] = IsGameAnalytics;
				body["status"] = Status;
			}
			else
			{
				code = 404;
				body["error"] = "unknown function " + function;
			}
		}
		else if (request.Url.AbsolutePath == "/")
		{
			NameValueCollection form = ReadForm(request);
			string androidId = form["androidid"];
			if (string.IsNullOrEmpty(androidId))
			{
				code = 400;
				body["success"] = 0;
				body["error"] = "androidid missing";
			}
			else
			{
				body["success"] = 1;
				body["androidid"] = androidId;
			}
		}
		else
		{
			code = 404;
			body["error"] = "not found";
		}
		byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(body));
		context.Response.StatusCode = code;
		context.Response.ContentType = "application/json";
		context.Response.ContentLength64 = bytes.Length;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	static NameValueCollection ReadForm(HttpListenerRequest request)
	{
		string text;
		using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
		{
			text = reader.ReadToEnd();
		}
		return HttpUtility.ParseQueryString(text);
	}
}
