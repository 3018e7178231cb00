// Stand-in for UnityEngine.Networking.UnityWebRequest and UnityWebRequestAsyncOperation (Unity engine),
// over System.Net.Http.HttpClient. Settings (environment):
//   GAME_HOST_MAP   "host=host2:port2,host:port=host3:port3": a request to a listed host (or host:port)
//                   goes to the mapped address instead.
//   GAME_NO_NETWORK "1": every request fails with a network error.
// Only loopback addresses (localhost, 127.x.x.x, ::1) are ever contacted, after mapping; redirects are not
// followed; any other address fails with "Cannot connect to destination host". SendWebRequest returns
// an operation that is an IEnumerator: a coroutine yielding it resumes once the request is done.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : IEnumerator
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }

        public UnityWebRequest webRequest { get; }

        object IEnumerator.Current { get { return null; } }
        /// <summary>
        /// A coroutine that yields this operation resumes only once isDone is true, and it is
        /// checked each frame. Unlike Unity's UnityWebRequestAsyncOperation, it is not an
        /// AsyncOperation, so it has no progress, isDone or completed members.
        /// </summary>
        bool IEnumerator.MoveNext() { return !webRequest.isDone; }
        void IEnumerator.Reset() { }
    }

    public class UnityWebRequest : IDisposable
    {
        private const string CannotConnect = "Cannot connect to destination host";

        private static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseProxy = false, AllowAutoRedirect = false })
            { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        private readonly Dictionary<string, string> m_RequestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, string> m_ResponseHeaders;
        private Task<Outcome> m_Task;
        private bool m_Done, m_NetworkError, m_HttpError;
        private long m_Code;
        private string m_Error;

        private sealed class Outcome
        {
            public long Code; public byte[] Body; public string Error, Reason;
            public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() }; }
        public static UnityWebRequest Head(string uri) { return new UnityWebRequest(uri, "HEAD"); }

        public string url { get; set; }
        public string method { get; set; } = "GET";
        public DownloadHandler downloadHandler { get; set; }

        public bool isDone { get { Poll(); return m_Done; } }
        public string error { get { Poll(); return m_Error; } }
        public bool isNetworkError { get { Poll(); return m_NetworkError; } }
        public bool isHttpError { get { Poll(); return m_HttpError; } }
        public long responseCode { get { Poll(); return m_Code; } }

        public void SetRequestHeader(string name, string value)
        {
            if (m_Task != null || m_Done) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot modify headers");
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("Cannot set a Request Header with a null or empty name");
            m_RequestHeaders[name] = value;
        }

        /// <summary>Header value by name (case-insensitive), null when absent or not done yet.</summary>
        public string GetResponseHeader(string name) { Poll(); string v; return m_ResponseHeaders != null && m_ResponseHeaders.TryGetValue(name, out v) ? v : null; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Task != null || m_Done) throw new InvalidOperationException("UnityWebRequest has already been sent");
            var op = new UnityWebRequestAsyncOperation(this);
            Uri uri;
            if (!Uri.TryCreate(url ?? "", UriKind.Absolute, out uri)) { Finish(true, false, "Cannot resolve destination host"); return op; }
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) { Finish(true, false, "Unsupported Protocol"); return op; }
            Uri target = MapToLocal(uri);
            if (target == null) { Finish(true, false, CannotConnect); return op; }
            var headers = new Dictionary<string, string>(m_RequestHeaders);
            m_Task = Run(target, new HttpMethod(method ?? "GET"), headers);
            return op;
        }

        /// <summary>Nothing to release: the download handlers hold no resources.</summary>
        public void Dispose() { }

        /// <summary>The address to contact for uri: mapped by GAME_HOST_MAP, and only if it is a loopback address;
        /// null when it is not, or when there is no network (Application.internetReachability).</summary>
        internal static Uri MapToLocal(Uri uri)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable) return null;
            string map = Environment.GetEnvironmentVariable("GAME_HOST_MAP") ?? "";
            string hostPort = uri.Host + ":" + uri.Port, mapped = null;
            foreach (string pair in map.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                int eq = pair.IndexOf('=');
                if (eq <= 0) continue;
                string key = pair.Substring(0, eq).Trim();
                if (string.Equals(key, hostPort, StringComparison.OrdinalIgnoreCase)) { mapped = pair.Substring(eq + 1).Trim(); break; }
                if (mapped == null && string.Equals(key, uri.Host, StringComparison.OrdinalIgnoreCase)) mapped = pair.Substring(eq + 1).Trim();
            }
            var b = new UriBuilder(uri);
            if (mapped != null)
            {
                Uri m;
                if (!Uri.TryCreate("http://" + mapped, UriKind.Absolute, out m)) return null;
                b.Host = m.Host;
                if (mapped.LastIndexOf(':') > mapped.LastIndexOf(']')) b.Port = m.Port;
            }
            IPAddress ip;
            string host = b.Host.Trim('[', ']');
            bool loopback = string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase) || IPAddress.TryParse(host, out ip) && IPAddress.IsLoopback(ip);
            return loopback ? b.Uri : null;
        }

        private static async Task<Outcome> Run(Uri target, HttpMethod verb, Dictionary<string, string> headers)
        {
            var o = new Outcome();
            try
            {
                using (var req = new HttpRequestMessage(verb, target))
                {
                    // HttpRequestMessage.Headers refuses content headers such as Content-Type, and
                    // they are dropped without error. The request also carries no body, unlike
                    // Unity, which sends every header that was set.
                    foreach (var h in headers) req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    using (var resp = await s_Client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
                    {
                        o.Code = (int)resp.StatusCode;
                        o.Reason = resp.ReasonPhrase;
                        foreach (var h in resp.Headers) o.Headers[h.Key] = string.Join(", ", h.Value);
                        foreach (var h in resp.Content.Headers) o.Headers[h.Key] = string.Join(", ", h.Value);
                        o.Body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        return o;
                    }
                }
            }
            catch (HttpRequestException) { o.Error = CannotConnect; }
            catch (Exception e) { o.Error = "Unknown Error: " + e.Message; }
            return o;
        }

        // Publishes the outcome of a finished request on the caller's (main) thread.
        private void Poll()
        {
            // Results land only when a getter that calls Poll is read, so downloadHandler.data
            // stays null until then. Unity updates a request each frame whether or not anything
            // reads it.
            if (m_Done || m_Task == null || !m_Task.IsCompleted) return;
            Outcome o = m_Task.Result;
            m_ResponseHeaders = o.Headers;
            m_Code = o.Code;
            if (o.Error != null) { Finish(true, false, o.Error); return; }
            downloadHandler?.Complete(o.Body);
            if (o.Code >= 400) Finish(false, true, ("HTTP/1.1 " + o.Code + " " + o.Reason).TrimEnd());
            else Finish(false, false, null);
        }

        private void Finish(bool networkError, bool httpError, string error) { m_NetworkError = networkError; m_HttpError = httpError; m_Error = error; m_Done = true; }
    }
}
