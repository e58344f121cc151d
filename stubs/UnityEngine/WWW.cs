// Stand-in for the Unity engine (WWW): not the engine itself, only what the game's scripts call.
// A file:// address is read at once; an http:// or https:// one is fetched in the background through one shared
// HttpClient of the machine. A WWW can be yielded by a coroutine, which then resumes once it is done.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public sealed class WWW : IDisposable, IYieldWait
    {
        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

        private volatile bool done;
        private byte[] data = new byte[0];
        private string failure;
        private Dictionary<string, string> headers = new Dictionary<string, string>();
        private readonly System.Threading.CancellationTokenSource cancel = new System.Threading.CancellationTokenSource();

        public WWW(string url) : this(url, null, (IDictionary<string, string>)null) { }
        public WWW(string url, byte[] postData) : this(url, postData, (IDictionary<string, string>)null) { }
        public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, form == null ? null : form.headers) { }
        public WWW(string url, byte[] postData, Hashtable headers) : this(url, postData, ToDictionary(headers)) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, (IDictionary<string, string>)headers) { }
        private WWW(string url, byte[] postData, IDictionary<string, string> requestHeaders)
        {
            this.url = url;
            Uri uri;
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri)) { Finish(null, "Malformed URL: " + url); return; }
            if (uri.IsFile) { ReadFile(uri.LocalPath); return; }
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) { Finish(null, "Unsupported URL scheme: " + uri.Scheme); return; }
            var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
            if (postData != null) request.Content = new ByteArrayContent(postData);
            if (requestHeaders != null)
                foreach (var h in requestHeaders)
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                    {
                        request.Content.Headers.Remove(h.Key);
                        request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
            if (postData != null && request.Content.Headers.ContentType == null)
                request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
            System.Threading.Tasks.Task.Run(() => Fetch(request));
        }

        private static IDictionary<string, string> ToDictionary(Hashtable table)
        {
            if (table == null) return null;
            var d = new Dictionary<string, string>();
            foreach (DictionaryEntry e in table) d[Convert.ToString(e.Key)] = Convert.ToString(e.Value);
            return d;
        }

        private void ReadFile(string path)
        {
            try { Finish(File.ReadAllBytes(path), null); }
            catch (Exception e) { Finish(null, "Couldn't open file " + path + ": " + e.Message); }
        }

        private async System.Threading.Tasks.Task Fetch(HttpRequestMessage request)
        {
            try
            {
                using (HttpResponseMessage response = await http.SendAsync(request, cancel.Token).ConfigureAwait(false))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    var h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    h["STATUS"] = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    foreach (var kv in response.Headers) h[kv.Key.ToUpperInvariant()] = string.Join(", ", kv.Value);
                    foreach (var kv in response.Content.Headers) h[kv.Key.ToUpperInvariant()] = string.Join(", ", kv.Value);
                    headers = h;
                    Finish(body, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase);
                }
            }
            catch (OperationCanceledException) { Finish(null, cancel.IsCancellationRequested ? "Aborted" : "Request timeout"); }
            catch (Exception e) { Finish(null, (e.InnerException ?? e).Message); }
            finally { request.Dispose(); }
        }

        private void Finish(byte[] body, string error)
        {
            data = body ?? new byte[0];
            failure = error;
            done = true;
        }

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        public float progress { get { return done ? 1f : 0f; } }
        public float uploadProgress { get { return done ? 1f : 0f; } }
        public int bytesDownloaded { get { return done ? data.Length : 0; } }
        /// <summary>Null when the download succeeded.</summary>
        public string error { get { return done ? failure : null; } }
        public byte[] bytes { get { return done ? data : new byte[0]; } }
        public int size { get { return bytes.Length; } }
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public Dictionary<string, string> responseHeaders { get { return done ? headers : new Dictionary<string, string>(); } }
        public Texture2D texture
        {
            get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; }
        }
        public Texture2D textureNonReadable { get { return texture; } }
        public AudioClip audioClip { get { return Resources.Load<AudioClip>(Path.GetFileNameWithoutExtension(url ?? "clip")); } }
        public AudioClip GetAudioClip(bool threeD) { return audioClip; }
        public AudioClip GetAudioClip(bool threeD, bool stream) { return audioClip; }
        public void LoadImageIntoTexture(Texture2D tex) { if (tex != null) tex.LoadImage(bytes); }
        public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;

        public void Dispose() { if (!done) cancel.Cancel(); }

        bool IYieldWait.KeepWaiting { get { return !done; } }

        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        public static string EscapeURL(string s, Encoding e) { return s == null ? null : Uri.EscapeDataString(s).Replace("%20", "+"); }
        public static string UnEscapeURL(string s) { return UnEscapeURL(s, Encoding.UTF8); }
        public static string UnEscapeURL(string s, Encoding e) { return s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' ')); }
    }

    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public sealed class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, string value, Encoding e) { AddField(fieldName, value); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddField(fieldName, Convert.ToBase64String(contents ?? new byte[0])); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { AddBinaryData(fieldName, contents); }
        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }
        public byte[] data
        {
            get
            {
                var b = new StringBuilder();
                foreach (var f in fields) { if (b.Length > 0) b.Append('&'); b.Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value)); }
                return Encoding.UTF8.GetBytes(b.ToString());
            }
        }
    }
}
