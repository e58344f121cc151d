// Stand-in for the Unity engine (WWW): not the engine itself, only what the game's scripts call.
// A file:// address is read at once; an http:// or https:// one is fetched in the background through one shared
// HttpClient of the machine. A WWW can be yielded by a coroutine, which then resumes once it is done.
using System;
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
        private readonly System.Threading.CancellationTokenSource cancel = new System.Threading.CancellationTokenSource();

        public WWW(string url) : this(url, null) { }
        public WWW(string url, byte[] postData)
        {
            Uri uri;
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri)) { Finish(null, "Malformed URL: " + url); return; }
            if (uri.IsFile) { ReadFile(uri.LocalPath); return; }
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) { Finish(null, "Unsupported URL scheme: " + uri.Scheme); return; }
            var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
            if (postData != null)
            {
                request.Content = new ByteArrayContent(postData);
                request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
            }
            System.Threading.Tasks.Task.Run(() => Fetch(request));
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

        public bool isDone { get { return done; } }
        /// <summary>
        /// Only 0 or 1 here; Unity's progress also takes the values in between while a download
        /// runs.
        /// </summary>
        public float progress { get { return done ? 1f : 0f; } }
        /// <summary>Null when the download succeeded.</summary>
        public string error { get { return done ? failure : null; } }
        public byte[] bytes { get { return done ? data : new byte[0]; } }
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public Texture2D texture
        {
            get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; }
        }

        public void Dispose() { if (!done) cancel.Cancel(); }

        bool IYieldWait.KeepWaiting { get { return !done; } }
    }
}
