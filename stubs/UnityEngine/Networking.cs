// Stand-in for UnityWebRequest and WWW: real HTTP through .NET to whatever address the code builds.
// The request is sent when SendWebRequest is called and is done when it returns.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine.Networking
{
	public class DownloadHandler : IDisposable
	{
		internal byte[] received = new byte[0];
		public string text { get { return Encoding.UTF8.GetString(received); } }
		public byte[] data { get { return received; } }
		public bool isDone { get; internal set; }
		public void Dispose() { }
	}
	public class DownloadHandlerBuffer : DownloadHandler { }

	public class UploadHandler : IDisposable
	{
		internal byte[] payload;
		public byte[] data { get { return payload; } }
		public string contentType { get; set; }
		public void Dispose() { }
	}
	public class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) { payload = data; } }

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }
	}

	public class UnityWebRequest : IDisposable
	{
		public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }
		public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbDELETE = "DELETE";

		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Dictionary<string, string> headers = new Dictionary<string, string>();

		public UnityWebRequest() { }
		public UnityWebRequest(string url) { this.url = url; }
		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
		public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
		{
			this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
		}

		public string url { get; set; }
		public string method { get; set; } = kHttpVerbGET;
		public DownloadHandler downloadHandler { get; set; }
		public UploadHandler uploadHandler { get; set; }
		/// <summary>
		/// Never read: every request uses the shared client's fixed 30-second limit, unlike Unity,
		/// where this sets a per-request limit in seconds.
		/// </summary>
		public int timeout { get; set; }
		public long responseCode { get; private set; }
		public string error { get; private set; }
		public Result result { get; private set; }
		public bool isDone { get; private set; }
		public bool isNetworkError { get { return result == Result.ConnectionError; } }
		public bool isHttpError { get { return result == Result.ProtocolError; } }

		public void SetRequestHeader(string name, string value) { headers[name] = value; }

		public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
		public static UnityWebRequest Delete(string uri) { return new UnityWebRequest(uri, kHttpVerbDELETE, new DownloadHandlerBuffer(), null); }
		public static UnityWebRequest Put(string uri, string body) { return Put(uri, Encoding.UTF8.GetBytes(body)); }
		public static UnityWebRequest Put(string uri, byte[] body) { return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(body)); }
		public static UnityWebRequest Post(string uri, string postData)
		{
			UnityWebRequest r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(EscapeURL(postData) ?? "")));
			r.uploadHandler.contentType = "application/x-www-form-urlencoded";
			return r;
		}
		public static UnityWebRequest Post(string uri, WWWForm form)
		{
			UnityWebRequest r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(form.data));
			r.uploadHandler.contentType = "application/x-www-form-urlencoded";
			return r;
		}
		public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
		{
			WWWForm form = new WWWForm();
			foreach (KeyValuePair<string, string> f in formFields) form.AddField(f.Key, f.Value);
			return Post(uri, form);
		}

		public static string EscapeURL(string s) { return s == null ? null : Uri.EscapeDataString(s); }
		public static string EscapeURL(string s, Encoding e) { return EscapeURL(s); }
		public static string UnEscapeURL(string s) { return s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' ')); }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (downloadHandler == null) downloadHandler = new DownloadHandlerBuffer();
			if (url != null && url.StartsWith("file://"))
			{
				string path = url.Substring("file://".Length);
				bool found = System.IO.File.Exists(path);
				downloadHandler.received = found ? System.IO.File.ReadAllBytes(path) : new byte[0];
				result = found ? Result.Success : Result.ConnectionError;
				error = found ? null : "Cannot open " + path;
				isDone = downloadHandler.isDone = true;
				return new UnityWebRequestAsyncOperation { webRequest = this };
			}
			try
			{
				HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), url);
				if (uploadHandler?.payload != null)
				{
					message.Content = new ByteArrayContent(uploadHandler.payload);
					string type = headers.TryGetValue("Content-Type", out string t) ? t : uploadHandler.contentType ?? "application/octet-stream";
					message.Content.Headers.TryAddWithoutValidation("Content-Type", type);
				}
				foreach (KeyValuePair<string, string> h in headers.Where(h => h.Key != "Content-Type"))
					message.Headers.TryAddWithoutValidation(h.Key, h.Value);
				using (HttpResponseMessage response = client.Send(message))
				{
					responseCode = (long)response.StatusCode;
					downloadHandler.received = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					result = response.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
					if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) when (e is HttpRequestException || e is System.Threading.Tasks.TaskCanceledException || e is InvalidOperationException || e is UriFormatException)
			{
				result = Result.ConnectionError;
				error = "Cannot connect to destination host";
			}
			isDone = true;
			downloadHandler.isDone = true;
			return new UnityWebRequestAsyncOperation { webRequest = this };
		}
		public UnityWebRequestAsyncOperation Send() { return SendWebRequest(); }
		/// <summary>
		/// Does nothing, unlike Unity, where it cancels a request in progress.
		/// </summary>
		public void Abort() { }
		public void Dispose() { }
	}

}

namespace UnityEngine
{
	using UnityEngine.Networking;

	public class WWWForm
	{
		readonly List<string> fields = new List<string>();
		readonly Dictionary<string, string> headerValues = new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
		public void AddField(string fieldName, string value) { fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		/// <summary>
		/// The bytes go in as a Base64 text field of the url-encoded body, unlike Unity, where
		/// binary data makes the form multipart/form-data and sends the raw bytes.
		/// </summary>
		public void AddBinaryData(string fieldName, byte[] contents) { AddField(fieldName, Convert.ToBase64String(contents)); }
		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
		public Dictionary<string, string> headers { get { return headerValues; } }
	}

	public enum AudioType { UNKNOWN, ACC, AIFF, MOD, MPEG, OGGVORBIS, WAV }

	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly UnityWebRequest request;
		public WWW(string url) { request = UnityWebRequest.Get(url); request.SendWebRequest(); }
		public WWW(string url, WWWForm form) { request = UnityWebRequest.Post(url, form); request.SendWebRequest(); }
		public WWW(string url, byte[] postData) { request = new UnityWebRequest(url, "POST", new DownloadHandlerBuffer(), new UploadHandlerRaw(postData)); request.SendWebRequest(); }
		public string url { get { return request.url; } }
		public string text { get { return request.downloadHandler.text; } }
		public byte[] bytes { get { return request.downloadHandler.data; } }
		public string error { get { return request.error; } }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public override bool keepWaiting { get { return false; } }
		/// <summary>Art and sound are not shipped: a blank clip.</summary>
		public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) { return new AudioClip { name = url }; }
		public static string EscapeURL(string s) { return UnityWebRequest.EscapeURL(s); }
		public static string EscapeURL(string s, Encoding e) { return UnityWebRequest.EscapeURL(s); }
		public static string UnEscapeURL(string s) { return UnityWebRequest.UnEscapeURL(s); }
		public void Dispose() { }
	}
}
