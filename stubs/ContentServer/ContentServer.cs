// Stand-in for the course content server (book lists, book data, asset bundles, videos): serves a folder over HTTP/1.1 on 127.0.0.1.
// GET and HEAD with Content-Length, Content-Type and Accept-Ranges; "Range: bytes=N-", "bytes=N-M" and "bytes=-N" give 206 with
// Content-Range (a download resumes with them), a start past the end 416, a missing file 404, any other method 405.
// One request per connection (Connection: close); connections are served concurrently.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityStandIn
{
    public sealed class ContentServer : IDisposable
    {
        const int MaxHeaderBytes = 64 * 1024;
        static readonly TimeSpan ReadTimeout = TimeSpan.FromSeconds(30);

        readonly string m_Root;
        readonly TcpListener m_Listener;
        readonly CancellationTokenSource m_Stop = new CancellationTokenSource();
        readonly ConcurrentDictionary<TcpClient, bool> m_Clients = new ConcurrentDictionary<TcpClient, bool>();
        readonly ConcurrentDictionary<string, int> m_Counts = new ConcurrentDictionary<string, int>();
        readonly Task m_AcceptLoop;
        int m_Disposed;

        // Serves the files under folder; listens on a free port of 127.0.0.1 until disposed.
        public ContentServer(string folder)
        {
            if (folder == null) throw new ArgumentNullException(nameof(folder));
            m_Root = Path.GetFullPath(folder);
            if (!Directory.Exists(m_Root)) throw new DirectoryNotFoundException(m_Root);
            m_Listener = new TcpListener(IPAddress.Loopback, 0);
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            BaseUrl = "http://127.0.0.1:" + Port.ToString(CultureInfo.InvariantCulture) + "/";
            m_AcceptLoop = Task.Run(AcceptLoop);
        }

        public string Folder { get { return m_Root; } }
        public int Port { get; }
        // "http://127.0.0.1:PORT/"; a file's URL is BaseUrl + its path under the folder.
        public string BaseUrl { get; }

        // How many requests (any method, any answer) asked for this path: "books/list.json" or "/books/list.json".
        public int RequestCount(string path)
        {
            return m_Counts.TryGetValue(CountKey(path ?? string.Empty), out int n) ? n : 0;
        }

        public void Dispose()
        {
            if (Interlocked.Exchange(ref m_Disposed, 1) != 0) return;
            m_Stop.Cancel();
            try { m_Listener.Stop(); } catch (SocketException) { }
            foreach (var c in m_Clients.Keys) { try { c.Close(); } catch (Exception) { } }
            try { m_AcceptLoop.Wait(TimeSpan.FromSeconds(5)); } catch (AggregateException) { }
        }

        async Task AcceptLoop()
        {
            while (!m_Stop.IsCancellationRequested)
            {
                TcpClient client;
                try { client = await m_Listener.AcceptTcpClientAsync(m_Stop.Token).ConfigureAwait(false); }
                catch (Exception) { if (m_Stop.IsCancellationRequested) return; continue; }
                m_Clients[client] = true;
                _ = Task.Run(async () =>
                {
                    try { await Serve(client).ConfigureAwait(false); }
                    catch (Exception) { }
                    finally { m_Clients.TryRemove(client, out _); try { client.Close(); } catch (Exception) { } }
                });
            }
        }

        sealed class Request
        {
            public string Method, Target, Version;
            public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        async Task Serve(TcpClient client)
        {
            client.NoDelay = true;
            var stream = client.GetStream();
            Request request;
            using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(m_Stop.Token))
            {
                timeout.CancelAfter(ReadTimeout);
                request = await ReadRequest(stream, timeout.Token).ConfigureAwait(false);
            }
            if (request == null) return;
            await Answer(stream, request, m_Stop.Token).ConfigureAwait(false);
            await stream.FlushAsync(m_Stop.Token).ConfigureAwait(false);
            client.Client.Shutdown(SocketShutdown.Send);
        }

        // Reads the request line and headers (within ReadTimeout), and any body (which no answer uses), so that closing the connection does not reset it.
        static async Task<Request> ReadRequest(NetworkStream stream, CancellationToken token)
        {
            var head = new List<byte>();
            var one = new byte[1];
            while (true)
            {
                int n = await stream.ReadAsync(one, 0, 1, token).ConfigureAwait(false);
                if (n == 0) return null;
                head.Add(one[0]);
                int c = head.Count;
                if (c >= 4 && head[c - 4] == '\r' && head[c - 3] == '\n' && head[c - 2] == '\r' && head[c - 1] == '\n') break;
                if (c >= 2 && head[c - 2] == '\n' && head[c - 1] == '\n') break;
                if (c > MaxHeaderBytes) return null;
            }
            var lines = Encoding.ASCII.GetString(head.ToArray()).Replace("\r\n", "\n").Split('\n');
            var first = lines[0].Split(' ');
            if (first.Length < 2) return null;
            var request = new Request { Method = first[0], Target = first[1], Version = first.Length > 2 ? first[2] : "HTTP/1.0" };
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon <= 0) continue;
                request.Headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
            }
            if (request.Headers.TryGetValue("Content-Length", out var lengthText) && long.TryParse(lengthText, out long length) && length > 0)
            {
                var sink = new byte[8192];
                while (length > 0)
                {
                    int n = await stream.ReadAsync(sink, 0, (int)Math.Min(sink.Length, length), token).ConfigureAwait(false);
                    if (n == 0) break;
                    length -= n;
                }
            }
            return request;
        }

        async Task Answer(NetworkStream stream, Request request, CancellationToken token)
        {
            string relative = RelativePath(request.Target);
            m_Counts.AddOrUpdate(CountKey(relative ?? request.Target), 1, (_, n) => n + 1);

            bool head = request.Method == "HEAD";
            if (request.Method != "GET" && !head)
            {
                await Send(stream, 405, "Method Not Allowed", new[] { "Allow: GET, HEAD" }, "405 Method Not Allowed", false, token).ConfigureAwait(false);
                return;
            }
            string file = relative == null ? null : FullPath(relative);
            if (file == null || !File.Exists(file))
            {
                await Send(stream, 404, "Not Found", null, "404 Not Found", head, token).ConfigureAwait(false);
                return;
            }

            using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                long size = fs.Length;
                long start = 0, end = size - 1;
                int status = 200;
                if (request.Headers.TryGetValue("Range", out var rangeText))
                {
                    switch (ParseRange(rangeText, size, out long s, out long e))
                    {
                        case RangeKind.Satisfiable: status = 206; start = s; end = e; break;
                        case RangeKind.Unsatisfiable:
                            await Send(stream, 416, "Requested Range Not Satisfiable",
                                new[] { "Content-Range: bytes */" + size.ToString(CultureInfo.InvariantCulture) }, "416 Requested Range Not Satisfiable", head, token).ConfigureAwait(false);
                            return;
                        default: break; // not a single byte range: the whole file
                    }
                }
                long count = end - start + 1;
                var sb = new StringBuilder();
                sb.Append("HTTP/1.1 ").Append(status).Append(status == 206 ? " Partial Content" : " OK").Append("\r\n");
                sb.Append("Content-Type: ").Append(ContentType(file)).Append("\r\n");
                sb.Append("Content-Length: ").Append(count.ToString(CultureInfo.InvariantCulture)).Append("\r\n");
                sb.Append("Accept-Ranges: bytes\r\n");
                if (status == 206)
                    sb.Append("Content-Range: bytes ").Append(start.ToString(CultureInfo.InvariantCulture)).Append('-')
                      .Append(end.ToString(CultureInfo.InvariantCulture)).Append('/').Append(size.ToString(CultureInfo.InvariantCulture)).Append("\r\n");
                sb.Append("Last-Modified: ").Append(File.GetLastWriteTimeUtc(file).ToString("r", CultureInfo.InvariantCulture)).Append("\r\n");
                sb.Append("Connection: close\r\n\r\n");
                var headBytes = Encoding.ASCII.GetBytes(sb.ToString());
                await stream.WriteAsync(headBytes, 0, headBytes.Length, token).ConfigureAwait(false);
                if (head || count <= 0) return;
                fs.Seek(start, SeekOrigin.Begin);
                var buffer = new byte[81920];
                while (count > 0)
                {
                    int n = await fs.ReadAsync(buffer, 0, (int)Math.Min(buffer.Length, count), token).ConfigureAwait(false);
                    if (n <= 0) break;
                    await stream.WriteAsync(buffer, 0, n, token).ConfigureAwait(false);
                    count -= n;
                }
            }
        }

        static async Task Send(NetworkStream stream, int status, string reason, string[] headers, string body, bool head, CancellationToken token)
        {
            var bodyBytes = Encoding.UTF8.GetBytes(body);
            var sb = new StringBuilder();
            sb.Append("HTTP/1.1 ").Append(status).Append(' ').Append(reason).Append("\r\n");
            sb.Append("Content-Type: text/plain; charset=utf-8\r\n");
            sb.Append("Content-Length: ").Append(bodyBytes.Length).Append("\r\n");
            if (headers != null) foreach (var h in headers) sb.Append(h).Append("\r\n");
            sb.Append("Connection: close\r\n\r\n");
            var bytes = Encoding.ASCII.GetBytes(sb.ToString());
            await stream.WriteAsync(bytes, 0, bytes.Length, token).ConfigureAwait(false);
            if (!head) await stream.WriteAsync(bodyBytes, 0, bodyBytes.Length, token).ConfigureAwait(false);
        }

        enum RangeKind { None, Satisfiable, Unsatisfiable }

        // One byte range: "bytes=N-", "bytes=N-M" (M past the end is the end) or "bytes=-N" (the last N bytes).
        static RangeKind ParseRange(string text, long size, out long start, out long end)
        {
            start = 0; end = size - 1;
            text = text.Trim();
            if (!text.StartsWith("bytes=", StringComparison.OrdinalIgnoreCase)) return RangeKind.None;
            string spec = text.Substring(6).Trim();
            if (spec.Contains(',')) return RangeKind.None;
            int dash = spec.IndexOf('-');
            if (dash < 0) return RangeKind.None;
            string a = spec.Substring(0, dash).Trim(), b = spec.Substring(dash + 1).Trim();
            const NumberStyles digits = NumberStyles.None;
            if (a.Length == 0)
            {
                if (!long.TryParse(b, digits, CultureInfo.InvariantCulture, out long suffix)) return RangeKind.None;
                if (suffix == 0 || size == 0) return RangeKind.Unsatisfiable;
                start = Math.Max(0, size - suffix);
                return RangeKind.Satisfiable;
            }
            if (!long.TryParse(a, digits, CultureInfo.InvariantCulture, out start)) return RangeKind.None;
            if (b.Length > 0)
            {
                if (!long.TryParse(b, digits, CultureInfo.InvariantCulture, out long last) || last < start) return RangeKind.None;
                end = Math.Min(last, size - 1);
            }
            if (start >= size) return RangeKind.Unsatisfiable;
            return RangeKind.Satisfiable;
        }

        // The URL path of a request target ("/a%20b/c.json?x=1" or "http://host/a...") as a path under the folder, '/'-separated; null when malformed.
        static string RelativePath(string target)
        {
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                int slash = target.IndexOf('/', target.IndexOf("//", StringComparison.Ordinal) + 2);
                target = slash < 0 ? "/" : target.Substring(slash);
            }
            int cut = target.IndexOfAny(new[] { '?', '#' });
            if (cut >= 0) target = target.Substring(0, cut);
            string path;
            try { path = Uri.UnescapeDataString(target); } catch (Exception) { return null; }
            if (path.IndexOf('\0') >= 0) return null;
            return path.Replace('\\', '/').TrimStart('/');
        }

        // The file for a relative path, or null when it would lie outside the folder.
        string FullPath(string relative)
        {
            if (relative.Length == 0) return null;
            string full;
            try { full = Path.GetFullPath(Path.Combine(m_Root, relative)); } catch (Exception) { return null; }
            string root = m_Root.EndsWith(Path.DirectorySeparatorChar) ? m_Root : m_Root + Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.Ordinal) ? full : null;
        }

        static string CountKey(string path) { return path.Replace('\\', '/').TrimStart('/'); }

        static string ContentType(string file)
        {
            return string.Equals(Path.GetExtension(file), ".json", StringComparison.OrdinalIgnoreCase) ? "application/json" : "application/octet-stream";
        }
    }
}
