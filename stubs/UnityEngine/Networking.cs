// Stand-in for the Unity engine (UnityEngine.Networking): WWWForm and UnityWebRequest posting to the host's server.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
	}
}

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		internal string body = "";

		public string text { get { return body; } }
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal Task task;

		// the host's frames run faster than the clock: the frame that looks waits for the answer of this machine's server
		public override bool isDone { get { task.Wait(); return true; } }
	}

	public class UnityWebRequest : IDisposable
	{
		static HttpClient client = new HttpClient();

		string url;
		WWWForm form;
		bool failed;

		public DownloadHandler downloadHandler = new DownloadHandler();

		public static UnityWebRequest Post(string uri, WWWForm postData)
		{
			return new UnityWebRequest { url = uri, form = postData };
		}

		public bool isNetworkError { get { return failed; } }

		public UnityWebRequestAsyncOperation Send()
		{
			return new UnityWebRequestAsyncOperation { task = Run() };
		}

		async Task Run()
		{
			if (string.IsNullOrEmpty(EngineLoop.ServerUrl))
			{
				failed = true;
				return;
			}
			try
			{
				string target = EngineLoop.ServerUrl.TrimEnd('/') + new Uri(url).PathAndQuery;
				HttpResponseMessage response = await client.PostAsync(target, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
				downloadHandler.body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			}
			catch (Exception)
			{
				failed = true;
			}
		}

		public void Dispose() { }
	}
}
