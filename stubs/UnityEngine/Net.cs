// Stand-in for the Unity engine: UnityWebRequest and WWW over the BCL's HttpClient (file:// and plain paths
// read from disk); a request finishes in the background and is seen as done by the frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] bytes;
        public byte[] data => bytes;
        public string text => bytes == null ? null : Encoding.UTF8.GetString(bytes);
        public bool isDone { get; internal set; }
        public void Dispose() { }
    }
    public class DownloadHandlerBuffer : DownloadHandler { }
    public class UploadHandler : IDisposable { internal byte[] bytes; public byte[] data => bytes; public string contentType { get; set; } public void Dispose() { } }
    public class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) { bytes = data; } }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest r) : base(() => r.isDone) { webRequest = r; }
        public UnityWebRequest webRequest { get; }
        public override bool isDone => webRequest.isDone;
        public override float progress => webRequest.downloadProgress;
    }

    /// <summary>One request: http(s) over HttpClient, anything else read as a file.</summary>
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST";
        static readonly HttpClient client = new HttpClient();
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        Task<(long code, byte[] body, string error, bool network)> task;
        bool finished;

        public UnityWebRequest(string url, string method = kHttpVerbGET) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method)
        {
            this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }
        public string url { get; set; }
        public string method { get; set; }
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandlerBuffer();
        public UploadHandler uploadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;
        public bool chunkedTransfer { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public ulong downloadedBytes => (ulong)(downloadHandler?.data?.Length ?? 0);
        /// <summary>
        /// This stub reports 0 for the whole time the request is running. Unity reports partial
        /// progress between 0 and 1 as data arrives.
        /// </summary>
        public float downloadProgress => isDone ? 1f : task == null ? -1f : 0f;
        public float uploadProgress => isDone ? 1f : 0f;
        public bool isDone
        {
            get
            {
                if (finished) return true;
                // This stub copies responseCode, error, isNetworkError and the body into the
                // download handler only when isDone is read after the task has finished. Until
                // then they keep their defaults. Unity fills them as the request completes,
                // without anyone polling.
                if (task == null || !task.IsCompleted) return false;
                var r = task.Result;
                responseCode = r.code; error = r.error; isNetworkError = r.network;
                if (downloadHandler != null) { downloadHandler.bytes = r.body; downloadHandler.isDone = true; }
                return finished = true;
            }
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET);
        public static UnityWebRequest Post(string uri, string postData) =>
            new UnityWebRequest(uri, kHttpVerbPOST) { uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(Uri.EscapeDataString(postData ?? ""))) { contentType = "application/x-www-form-urlencoded" } };
        public static UnityWebRequest Post(string uri, WWWForm form) =>
            new UnityWebRequest(uri, kHttpVerbPOST) { uploadHandler = new UploadHandlerRaw(form.data) { contentType = "application/x-www-form-urlencoded" } };
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var form = new WWWForm();
            foreach (var kv in formFields) form.AddField(kv.Key, kv.Value);
            return Post(uri, form);
        }
        public void SetRequestHeader(string name, string value) => headers[name] = value;
        /// <summary>
        /// This stub always gives null. Unity returns the named header from the response once it
        /// has arrived.
        /// </summary>
        public string GetResponseHeader(string name) => null;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (task == null) task = Run();
            return new UnityWebRequestAsyncOperation(this);
        }
        public UnityWebRequestAsyncOperation Send() => SendWebRequest();
        /// <summary>
        /// The background task is not cancelled here and keeps running. Only the flag and error are
        /// set, and later results are never copied in. Unity stops the transfer.
        /// </summary>
        public void Abort() { finished = true; error = "Request aborted"; isNetworkError = true; }

        async Task<(long, byte[], string, bool)> Run()
        {
            string u = url ?? "";
            if (!u.StartsWith("http://") && !u.StartsWith("https://"))
            {
                string path = u.StartsWith("file://") ? new Uri(u).LocalPath : u;
                if (!File.Exists(path)) return (0, null, "Cannot resolve destination host", true);
                return (200, await File.ReadAllBytesAsync(path), null, false);
            }
            try
            {
                using var msg = new HttpRequestMessage(new HttpMethod(method), u);
                if (uploadHandler?.data != null)
                {
                    msg.Content = new ByteArrayContent(uploadHandler.data);
                    if (uploadHandler.contentType != null) msg.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                }
                foreach (var h in headers) if (!msg.Headers.TryAddWithoutValidation(h.Key, h.Value)) msg.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using var cts = timeout > 0 ? new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new System.Threading.CancellationTokenSource();
                using var resp = await client.SendAsync(msg, cts.Token);
                var body = await resp.Content.ReadAsByteArrayAsync();
                int code = (int)resp.StatusCode;
                return (code, body, code >= 400 ? $"HTTP/1.1 {code} {resp.ReasonPhrase}" : null, false);
            }
            catch (OperationCanceledException) { return (0, null, "Request timeout", true); }
            catch (HttpRequestException e) { return (0, null, e.InnerException?.Message ?? e.Message, true); }
            catch (UriFormatException e) { return (0, null, e.Message + " " + u, true); }
        }
        /// <summary>
        /// The body is empty, so the handlers are not disposed whatever
        /// disposeDownloadHandlerOnDispose says. Unity releases the request and, by those flags,
        /// its handlers.
        /// </summary>
        public void Dispose() { }
    }
}

namespace UnityEngine
{
    using UnityEngine.Networking;

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var kv in fields) { if (sb.Length > 0) sb.Append('&'); sb.Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value)); }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
    }

    /// <summary>The older request type: starts at once; a coroutine yielding it waits until it is done.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest req;
        public WWW(string url) { req = UnityWebRequest.Get(url); req.SendWebRequest(); }
        public WWW(string url, WWWForm form) { req = UnityWebRequest.Post(url, form); req.SendWebRequest(); }
        public WWW(string url, byte[] postData) { req = new UnityWebRequest(url, "POST") { uploadHandler = new UploadHandlerRaw(postData) }; req.SendWebRequest(); }
        public override bool keepWaiting => !req.isDone;
        public bool isDone => req.isDone;
        public string url => req.url;
        public float progress => req.downloadProgress;
        public string error => !req.isDone ? null : req.error;
        public byte[] bytes => req.isDone ? req.downloadHandler.data ?? new byte[0] : new byte[0];
        public string text => req.isDone ? req.downloadHandler.text ?? "" : "";
        public AssetBundle assetBundle => AssetBundle.LoadFromMemory(bytes);
        public Texture2D texture { get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);
        public void Dispose() => req.Dispose();
    }
}
