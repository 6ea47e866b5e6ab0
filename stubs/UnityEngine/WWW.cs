// Stand-in for UnityEngine.WWW, WWWForm and Caching: a WWW hands on to System.Net.Http for http(s) and reads the file for file:// (or a plain path), on a background Task.
// Deterministic: what the scripts see (isDone, progress, bytes, text, error) changes only at frame boundaries. A request started in
// one frame is done in the next: the frame loop calls WWW.SettlePending() at the start of each frame, which waits for every request
// started before it (and a WWW read in a later frame waits for itself the same way). Within the frame that started it, a request reads
// as not done, except that a file:// read, or a busy wait on isDone that never yields, waits for the request as Unity's player would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        // The longest SettlePending waits for the requests in flight; one still running then is aborted as timed out.
        internal static readonly TimeSpan SettleTimeout = TimeSpan.FromSeconds(30);
        // Reads of isDone within the frame that started the request before the stand-in takes it for a busy wait and waits.
        const int BusyWaitPolls = 1000;

        static readonly object s_Lock = new object();
        static readonly List<WWW> s_Pending = new List<WWW>();
        static readonly HttpClient s_Client = new HttpClient(new SocketsHttpHandler { AllowAutoRedirect = true, UseCookies = false })
        { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        readonly string m_Url;
        readonly byte[] m_PostData;
        readonly Dictionary<string, string> m_Headers;
        readonly string m_FilePath;          // set when the URL is file:// or a plain path
        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        readonly Task m_Task;
        readonly int m_StartFrame;
        int m_PollFrame, m_Polls;

        // Written by the background task.
        long m_Received;
        long m_Length = -1;
        byte[] m_ResultBytes;
        string m_ResultError;
        volatile bool m_TimedOut;

        // What the scripts see, set on the main thread only.
        bool m_Done, m_Disposed;
        float m_Progress;
        byte[] m_Bytes;
        string m_Error, m_Text;
        AssetBundle m_Bundle;
        bool m_BundleMade;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form?.data, form?.headers) { }
        // A null postData makes a GET.
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            if (url == null) throw new ArgumentNullException(nameof(url));
            m_Url = url;
            m_PostData = postData;
            m_Headers = headers != null ? new Dictionary<string, string>(headers) : new Dictionary<string, string>();
            m_StartFrame = Time.frameCount;
            m_FilePath = LocalPath(url, out string malformed);
            var token = m_Cancel.Token;
            if (malformed != null) { m_ResultError = malformed; m_Task = Task.CompletedTask; }
            else if (m_FilePath != null) m_Task = Task.Run(() => ReadFile(token));
            else m_Task = Task.Run(() => Fetch(token));
            lock (s_Lock) s_Pending.Add(this);
        }

        // The asset bundle cache is not modelled: this is a plain download of the URL.
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        public bool isDone
        {
            get
            {
                if (m_Done) return true;
                if (Time.frameCount != m_StartFrame) { Settle(); return m_Done; }
                if (m_PollFrame != Time.frameCount) { m_PollFrame = Time.frameCount; m_Polls = 0; }
                if (++m_Polls > BusyWaitPolls) Settle();
                return m_Done;
            }
        }
        public override bool keepWaiting { get { return !isDone; } }

        // Bytes received over Content-Length, as of the frame: 0 until the request is done, then what arrived (1 when all did).
        public float progress { get { return isDone ? m_Progress : 0f; } }

        // Null while the request runs and on success; "404 Not Found" and the like for an HTTP status of 400 or more; a message when it could not connect.
        public string error { get { return isDone ? m_Error : null; } }

        public byte[] bytes
        {
            get
            {
                if (!WaitIfPossible()) return new byte[0];
                return m_Bytes ?? new byte[0];
            }
        }

        public string text
        {
            get
            {
                if (!WaitIfPossible()) return string.Empty;
                if (m_Text == null) m_Text = Decode(m_Bytes);
                return m_Text;
            }
        }

        // A file:// bundle opens from its file; a downloaded one is written under temporaryCachePath and opened from there.
        public AssetBundle assetBundle
        {
            get
            {
                if (m_BundleMade) return m_Bundle;
                if (!WaitIfPossible()) return null;
                m_BundleMade = true;
                if (m_Error != null || m_Bytes == null) return null;
                string path = m_FilePath;
                if (path == null)
                {
                    path = Path.Combine(Application.temporaryCachePath, CacheName(m_Url));
                    File.WriteAllBytes(path, m_Bytes);
                }
                m_Bundle = AssetBundle.LoadFromFile(path);
                return m_Bundle;
            }
        }

        // Aborts a request that is still running; what a finished one gave stays readable.
        public void Dispose()
        {
            if (m_Disposed) return;
            m_Disposed = true;
            if (!m_Done)
            {
                m_Cancel.Cancel();
                m_Done = true;
                m_Progress = 0f;
                m_Bytes = new byte[0];
                m_Error = "Request aborted";
                lock (s_Lock) s_Pending.Remove(this);
            }
        }

        // Called by the frame loop at the start of each frame: waits until every request started before this call has finished
        // (at most SettleTimeout; one still running then is aborted with "Request timeout") and makes their results visible.
        internal static void SettlePending()
        {
            WWW[] pending;
            lock (s_Lock) pending = s_Pending.ToArray();
            if (pending.Length == 0) return;
            var tasks = new Task[pending.Length];
            for (int i = 0; i < pending.Length; i++) tasks[i] = pending[i].m_Task;
            WaitAll(tasks, SettleTimeout);
            foreach (var w in pending) w.Publish();
        }

        // Waits for this request alone, as SettlePending would, and publishes it.
        void Settle()
        {
            if (m_Done) return;
            WaitAll(new[] { m_Task }, SettleTimeout);
            Publish();
        }

        static void WaitAll(Task[] tasks, TimeSpan timeout)
        {
            try { Task.WaitAll(tasks, timeout); } catch (AggregateException) { }
        }

        void Publish()
        {
            if (m_Done) return;
            if (!m_Task.IsCompleted)
            {
                m_TimedOut = true;
                m_Cancel.Cancel();
                WaitAll(new[] { m_Task }, TimeSpan.FromSeconds(5));
            }
            lock (s_Lock) s_Pending.Remove(this);
            m_Done = true;
            if (m_Task.IsCompleted)
            {
                m_Error = m_ResultError;
                m_Bytes = m_ResultBytes ?? new byte[0];
            }
            else { m_Error = "Request timeout"; m_Bytes = new byte[0]; }
            long length = Interlocked.Read(ref m_Length), received = Interlocked.Read(ref m_Received);
            m_Progress = m_Error == null || length <= 0 ? 1f : Mathf.Clamp01((float)received / length);
        }

        // Unity waits for a file:// request when its data is read early; an http one reads as empty, with an error in the log.
        bool WaitIfPossible()
        {
            if (isDone) return true;
            if (m_FilePath != null) { Settle(); return true; }
            Debug.LogError("You are trying to load data from a www stream which has not completed the download yet.\nYou need to yield the download or wait until isDone returns true.");
            return false;
        }

        // ---- the background work ----

        void ReadFile(CancellationToken token)
        {
            try
            {
                using (var fs = new FileStream(m_FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    Interlocked.Exchange(ref m_Length, fs.Length);
                    var result = new MemoryStream();
                    var buffer = new byte[81920];
                    int n;
                    while ((n = fs.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        token.ThrowIfCancellationRequested();
                        result.Write(buffer, 0, n);
                        Interlocked.Add(ref m_Received, n);
                    }
                    m_ResultBytes = result.ToArray();
                }
            }
            catch (OperationCanceledException) { m_ResultError = m_TimedOut ? "Request timeout" : "Request aborted"; }
            catch (Exception)
            {
                // A missing or unreadable file, as Unity reports it.
                m_ResultError = "Cannot connect to destination host";
            }
        }

        async Task Fetch(CancellationToken token)
        {
            try
            {
                var request = new HttpRequestMessage(m_PostData != null ? HttpMethod.Post : HttpMethod.Get, m_Url);
                if (m_PostData != null)
                {
                    request.Content = new ByteArrayContent(m_PostData);
                    if (!HasHeader("Content-Type")) request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                foreach (var h in m_Headers)
                {
                    if (IsForbiddenHeader(h.Key)) continue;
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                    {
                        request.Content.Headers.Remove(h.Key);
                        request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                }
                using (var response = await s_Client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token).ConfigureAwait(false))
                {
                    Interlocked.Exchange(ref m_Length, response.Content.Headers.ContentLength ?? -1);
                    var result = new MemoryStream();
                    using (var stream = await response.Content.ReadAsStreamAsync(token).ConfigureAwait(false))
                    {
                        var buffer = new byte[81920];
                        int n;
                        while ((n = await stream.ReadAsync(buffer, 0, buffer.Length, token).ConfigureAwait(false)) > 0)
                        {
                            result.Write(buffer, 0, n);
                            Interlocked.Add(ref m_Received, n);
                        }
                    }
                    m_ResultBytes = result.ToArray();
                    int status = (int)response.StatusCode;
                    if (status >= 400) m_ResultError = status + " " + StatusText(status, response.ReasonPhrase);
                }
            }
            catch (OperationCanceledException) { m_ResultError = m_TimedOut ? "Request timeout" : "Request aborted"; }
            catch (HttpRequestException e) { m_ResultError = ConnectionError(e); }
            catch (Exception e) { m_ResultError = string.IsNullOrEmpty(e.Message) ? "Unknown Error" : e.Message; }
        }

        // ---- helpers ----

        // The local path for file:// URLs and plain paths; null for http(s). Anything else is an error.
        static string LocalPath(string url, out string malformed)
        {
            malformed = null;
            if (url.Length == 0) { malformed = "Malformed URL"; return null; }
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                if (!Uri.TryCreate(url, UriKind.Absolute, out _)) malformed = "Malformed URL";
                return null;
            }
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                if (Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.IsFile) return uri.LocalPath;
                return Uri.UnescapeDataString(url.Substring(5).TrimStart('/').Insert(0, "/"));
            }
            int colon = url.IndexOf("://", StringComparison.Ordinal);
            if (colon > 0) { malformed = "Unsupported protocol"; return null; }
            return url;
        }

        bool HasHeader(string name)
        {
            foreach (var k in m_Headers.Keys) if (string.Equals(k, name, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }

        // Headers that Unity does not let a script set.
        static bool IsForbiddenHeader(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "accept-charset": case "access-control-request-headers": case "access-control-request-method": case "connection":
                case "content-length": case "date": case "dnt": case "expect": case "host": case "keep-alive": case "te":
                case "trailer": case "transfer-encoding": case "upgrade": case "via": case "x-unity-version":
                    return true;
                default: return false;
            }
        }

        static string ConnectionError(HttpRequestException e)
        {
            for (Exception x = e; x != null; x = x.InnerException)
                if (x is SocketException se)
                {
                    if (se.SocketErrorCode == SocketError.HostNotFound || se.SocketErrorCode == SocketError.NoData || se.SocketErrorCode == SocketError.TryAgain)
                        return "Cannot resolve destination host";
                    return "Cannot connect to destination host";
                }
            return string.IsNullOrEmpty(e.Message) ? "Unknown Error" : e.Message;
        }

        static string StatusText(int status, string reason)
        {
            switch (status)
            {
                case 400: return "Bad Request";
                case 401: return "Unauthorized";
                case 402: return "Payment Required";
                case 403: return "Forbidden";
                case 404: return "Not Found";
                case 405: return "Method Not Allowed";
                case 406: return "Not Acceptable";
                case 407: return "Proxy Authentication Required";
                case 408: return "Request Timeout";
                case 409: return "Conflict";
                case 410: return "Gone";
                case 411: return "Length Required";
                case 412: return "Precondition Failed";
                case 413: return "Request Entity Too Large";
                case 414: return "Request-URI Too Long";
                case 415: return "Unsupported Media Type";
                case 416: return "Requested Range Not Satisfiable";
                case 417: return "Expectation Failed";
                case 500: return "Internal Server Error";
                case 501: return "Not Implemented";
                case 502: return "Bad Gateway";
                case 503: return "Service Unavailable";
                case 504: return "Gateway Timeout";
                case 505: return "HTTP Version Not Supported";
                default: return string.IsNullOrEmpty(reason) ? "Unknown" : reason;
            }
        }

        // UTF-8, without a leading byte order mark.
        static string Decode(byte[] data)
        {
            if (data == null || data.Length == 0) return string.Empty;
            int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(data, skip, data.Length - skip);
        }

        // One file per URL, as Unity's cache keeps one copy of a bundle.
        static string CacheName(string url)
        {
            var hash = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(url))).Substring(0, 16).ToLowerInvariant();
            string file = url;
            int q = file.IndexOfAny(new[] { '?', '#' });
            if (q >= 0) file = file.Substring(0, q);
            file = file.Substring(file.LastIndexOf('/') + 1);
            var clean = new StringBuilder();
            foreach (char c in file) clean.Append(char.IsLetterOrDigit(c) || c == '.' || c == '-' || c == '_' ? c : '_');
            return "WWW-" + hash + (clean.Length > 0 ? "-" + clean : string.Empty);
        }
    }

    // A form posted as application/x-www-form-urlencoded.
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }

        internal Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }

        internal byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var f in m_Fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(WebUtility.UrlEncode(f.Key)).Append('=').Append(WebUtility.UrlEncode(f.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    // The asset bundle cache is not modelled; it is always ready.
    public static class Caching
    {
        public static bool ready { get { return true; } }
    }
}
