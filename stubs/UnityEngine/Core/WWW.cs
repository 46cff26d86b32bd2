// Stand-in for Unity's UnityEngine.WWW and WWWForm (engine host): HTTP through HttpClient on a background task, file:// and plain paths read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        public string url { get; private set; }
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        /// <summary>
        /// Only 0 while loading and 1 once done; Unity's WWW reports fractions in between as the
        /// download proceeds.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture
        {
            get
            {
                var tex = new Texture2D(2, 2);
                if (bytes != null) tex.LoadImage(bytes);
                return tex;
            }
        }

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                EngineHost.Background(() => Fetch(url, postData, headers));
            else
                ReadFile(url);
        }

        void ReadFile(string u)
        {
            string path = u;
            int scheme = path.IndexOf("file://", StringComparison.OrdinalIgnoreCase);
            if (scheme >= 0) path = "/" + path.Substring(scheme + 7).TrimStart('/');
            path = Uri.UnescapeDataString(path);
            EngineHost.Post(() =>
            {
                try { bytes = File.ReadAllBytes(path); }
                catch (Exception e) { error = "Couldn't open file " + path + ": " + e.Message; }
                isDone = true;
            });
        }

        async Task Fetch(string u, byte[] postData, Dictionary<string, string> headers)
        {
            byte[] body = null; string err = null;
            try
            {
                var req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, u);
                if (postData != null) req.Content = new ByteArrayContent(postData);
                if (headers != null)
                    foreach (var h in headers)
                        if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                            req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using (HttpResponseMessage res = await http.SendAsync(req))
                {
                    body = await res.Content.ReadAsByteArrayAsync();
                    if ((int)res.StatusCode >= 400) err = (int)res.StatusCode + " " + res.ReasonPhrase;
                }
            }
            catch (Exception e) { err = e.Message; }
            EngineHost.Post(() => { bytes = body; error = err; isDone = true; });
        }

        /// <summary>
        /// Does nothing, so an HTTP request already started still runs and later sets bytes, error
        /// and isDone; Unity's Dispose aborts a download still in progress.
        /// </summary>
        public void Dispose() { }
    }

    public class WWWForm
    {
        readonly List<string> fields = new List<string>();
        public Dictionary<string, string> headers { get; } = new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
        public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
    }
}
