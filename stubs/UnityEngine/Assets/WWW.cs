// Stand-in for the Unity engine (not Unity's code): WWW. Local paths and file:// urls are read from disk;
// http(s):// reaches this machine only: the environment variable UNITY_HOSTS ("name=127.0.0.1:port,...")
// maps the host names and addresses the code uses to it; any other host fails with `error` set, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        public WWWForm() { m_Headers["Content-Type"] = "application/x-www-form-urlencoded"; }
        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        /// <summary>
        /// The encoding argument is ignored here and the value is stored as given, whereas Unity
        /// uses that encoding for the value.
        /// </summary>
        public void AddField(string fieldName, string value, Encoding e) { AddField(fieldName, value); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        /// <summary>
        /// Unity switches a form with binary data to multipart/form-data and sends the bytes as a
        /// file part. This stub instead adds them as a base64 text field to the url-encoded body,
        /// and the overloads below drop fileName and mimeType.
        /// </summary>
        public void AddBinaryData(string fieldName, byte[] contents) { AddField(fieldName, Convert.ToBase64String(contents ?? new byte[0])); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { AddBinaryData(fieldName, contents); }
        public Dictionary<string, string> headers { get { return m_Headers; } }
        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (var kv in m_Fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    internal static class Hosts
    {
        static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };
        internal static HttpClient Client { get { return s_Client; } }
        static readonly List<Task> s_Pending = new List<Task>();

        internal static void Track(Task t) { lock (s_Pending) s_Pending.Add(t); }

        // While requests are in flight a frame lasts at least its FrameDelta in real time, so the
        // frame clock does not run past the scripts' own timeouts before the answer can come.
        internal static void PaceFrame()
        {
            Task[] pending;
            lock (s_Pending) { s_Pending.RemoveAll(t => t.IsCompleted); pending = s_Pending.ToArray(); }
            if (pending.Length == 0) return;
            try { Task.WaitAny(pending, TimeSpan.FromSeconds(Math.Max(0.001, EngineHost.FrameDelta))); }
            catch (Exception) { }
        }

        // Maps an http(s) url to this machine, or gives null when its host is not allowed.
        internal static string Map(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return null;
            string host = uri.Host.ToLowerInvariant();
            string target = null;
            string env = Environment.GetEnvironmentVariable("UNITY_HOSTS") ?? "";
            foreach (string entry in env.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = entry.IndexOf('=');
                if (eq <= 0) continue;
                string name = entry.Substring(0, eq).Trim().ToLowerInvariant();
                if (name == host + ":" + uri.Port || (target == null && name == host)) target = entry.Substring(eq + 1).Trim();
            }
            if (target == null)
            {
                if (host == "127.0.0.1" || host == "localhost") return url;
                return null;
            }
            if (!target.Contains(":")) target += ":" + uri.Port;
            return "http://" + target + uri.PathAndQuery;
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly string m_Url;
        Task m_Task;
        byte[] m_Bytes;
        string m_Error;
        Dictionary<string, string> m_ResponseHeaders = new Dictionary<string, string>();
        volatile bool m_Done;
        AssetBundle m_Bundle;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form != null ? form.data : null, form != null ? form.headers : null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url ?? "";
            Start(postData, headers);
        }

        void Start(byte[] postData, Dictionary<string, string> headers)
        {
            string u = m_Url;
            if (u.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || u.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                string mapped = Hosts.Map(u);
                if (mapped == null) { Finish(null, "Cannot resolve destination host"); return; }
                m_Task = Task.Run(() => Fetch(mapped, postData, headers));
                Hosts.Track(m_Task);
                return;
            }
            string path = u;
            if (path.StartsWith("jar:file://", StringComparison.OrdinalIgnoreCase)) path = path.Substring("jar:file://".Length);
            else if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = path.Substring("file://".Length);
            if (path.StartsWith("/") && path.Length > 2 && path[2] == ':') path = path.Substring(1);
            path = Uri.UnescapeDataString(path);
            try
            {
                if (File.Exists(path)) Finish(File.ReadAllBytes(path), null);
                else Finish(null, "Couldn't open file " + path);
            }
            catch (Exception e) { Finish(null, e.Message); }
        }

        async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpRequestMessage req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
                if (postData != null)
                {
                    req.Content = new ByteArrayContent(postData);
                    string ct;
                    if (headers != null && headers.TryGetValue("Content-Type", out ct)) req.Content.Headers.TryAddWithoutValidation("Content-Type", ct);
                    else req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                if (headers != null)
                    foreach (var kv in headers)
                        if (!string.Equals(kv.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) req.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                using (HttpResponseMessage resp = await Hosts.Client.SendAsync(req).ConfigureAwait(false))
                {
                    byte[] body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    var h = new Dictionary<string, string>();
                    h["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    foreach (var kv in resp.Headers) h[kv.Key.ToUpperInvariant()] = string.Join(",", kv.Value);
                    foreach (var kv in resp.Content.Headers) h[kv.Key.ToUpperInvariant()] = string.Join(",", kv.Value);
                    m_ResponseHeaders = h;
                    int code = (int)resp.StatusCode;
                    Finish(body, code >= 400 ? code + " " + resp.ReasonPhrase : null);
                }
            }
            catch (Exception e) { Finish(null, e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host"); }
        }

        void Finish(byte[] bytes, string error)
        {
            m_Bytes = bytes ?? new byte[0];
            m_Error = error;
            m_Done = true;
        }

        void Wait() { if (!m_Done && m_Task != null) m_Task.Wait(); }

        public string url { get { return m_Url; } }
        public bool isDone { get { return m_Done; } }
        public override bool keepWaiting { get { return !m_Done; } }
        /// <summary>
        /// This stays at 0.5 until the request ends, unlike Unity, which reports the real fraction
        /// done. uploadProgress and bytesDownloaded below jump in the same way.
        /// </summary>
        public float progress { get { return m_Done ? 1f : 0.5f; } }
        public float uploadProgress { get { return m_Done ? 1f : 0.5f; } }
        public int bytesDownloaded { get { return m_Done ? m_Bytes.Length : 0; } }
        public string error { get { Wait(); return m_Error; } }
        public byte[] bytes { get { Wait(); return m_Bytes; } }
        public int size { get { return bytes.Length; } }
        public Dictionary<string, string> responseHeaders { get { Wait(); return m_ResponseHeaders; } }
        public ThreadPriority threadPriority { get; set; }

        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
        /// <summary>
        /// This gives the same readable texture as texture, whereas Unity's non-readable texture
        /// cannot be read back from script.
        /// </summary>
        public Texture2D textureNonReadable { get { return texture; } }
        public void LoadImageIntoTexture(Texture2D tex) { if (tex != null) tex.LoadImage(bytes); }
        /// <summary>
        /// The downloaded bytes are not decoded: each call makes a new one-second, one-channel clip
        /// named after the url, unlike Unity, which builds the clip from the data. The GetAudioClip
        /// overloads below ignore all their arguments.
        /// </summary>
        public AudioClip audioClip { get { return AudioClip.Create(Path.GetFileNameWithoutExtension(m_Url), 44100, 1, 44100, false); } }
        public AudioClip GetAudioClip(bool threeD) { return audioClip; }
        public AudioClip GetAudioClip(bool threeD, bool stream) { return audioClip; }
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) { return audioClip; }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle != null) return m_Bundle;
                if (error != null) return null;
                string file = m_Url;
                int q = file.IndexOf('?');
                if (q >= 0) file = file.Substring(0, q);
                string local = null;
                if (file.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) local = Path.GetDirectoryName(file.Substring(7));
                else if (!file.Contains("://")) local = Path.GetDirectoryName(file);
                return m_Bundle = AssetBundle.Make(Path.GetFileName(file.Replace('\\', '/')), local, m_Bytes);
            }
        }

        /// <summary>
        /// This does nothing, whereas Unity's Dispose stops and frees the request. Here a fetch
        /// already started runs on.
        /// </summary>
        public void Dispose() { }

        /// <summary>
        /// Version, hash and crc are ignored and nothing is cached, so each call fetches again,
        /// unlike Unity, which keeps and reuses a versioned copy.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc) { return new WWW(url); }
        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        /// <summary>
        /// The encoding argument is ignored, so escaping always works on UTF-8 as
        /// Uri.EscapeDataString does.
        /// </summary>
        public static string EscapeURL(string s, Encoding e) { return s == null ? null : Uri.EscapeDataString(s).Replace("%20", "+"); }
        public static string UnEscapeURL(string s) { return UnEscapeURL(s, Encoding.UTF8); }
        public static string UnEscapeURL(string s, Encoding e) { return s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' ')); }
    }
}
