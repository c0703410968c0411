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
	const string AppStatusPath = "/app_installer/mobile_api.php";

	// What getAppStatus answers: 1 lets the menu open, anything else keeps the game on its loading screen.
	public int IsGameAnalytics = 1;

	readonly HttpListener listener;
	readonly Thread thread;

	AppStatusServer(int port)
	{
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
		if (request.Url.AbsolutePath == AppStatusPath)
		{
			string function = request.QueryString["function"];
			if (function == "getAppStatus")
			{
				body["isGameAnalytics"] = IsGameAnalytics;
				body["status"] = "active";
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
			body["success"] = 1;
			body["androidid"] = form["androidid"];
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
