// Stand-in for the Unity engine's WWW and WWWForm (real HTTP through HttpClient; a file:// URL reads the local file),
// written from the game's callers.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        internal readonly List<(string name, byte[] data, string fileName, string mimeType)> files = new List<(string, byte[], string, string)>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        /// <summary>
        /// The encoding is ignored here, unlike Unity, which uses it to encode the value.
        /// </summary>
        public void AddField(string fieldName, string value, Encoding e) { AddField(fieldName, value); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { files.Add((fieldName, contents ?? new byte[0], fileName, mimeType)); }

        internal HttpContent Content()
        {
            if (files.Count == 0) return new FormUrlEncodedContent(fields);
            var multi = new MultipartFormDataContent();
            foreach (var f in fields) multi.Add(new StringContent(f.Value), f.Key);
            foreach (var f in files)
            {
                var part = new ByteArrayContent(f.data);
                part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.mimeType);
                multi.Add(part, f.name, f.fileName);
            }
            return multi;
        }

        public byte[] data { get { return Content().ReadAsByteArrayAsync().Result; } }
        public Dictionary<string, string> headers
        {
            // The multipart value has no boundary parameter, unlike Unity, whose header carries
            // the boundary used in data.
            get { return new Dictionary<string, string> { { "Content-Type", files.Count == 0 ? "application/x-www-form-urlencoded" : "multipart/form-data" } }; }
        }
    }

    // A request started at construction: POST when a form or body is given, GET otherwise. `yield return www` waits for it.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

        readonly string urlValue;
        volatile bool done;
        byte[] result;
        string errorValue;
        Dictionary<string, string> headersValue = new Dictionary<string, string>();

        public WWW(string url) : this(url, null, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form, null, null) { }
        public WWW(string url, byte[] postData) : this(url, null, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, null, postData, headers) { }

        WWW(string url, WWWForm form, byte[] postData, Dictionary<string, string> headers)
        {
            urlValue = url;
            if (url != null && url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                string path = url.Substring(5);
                while (path.StartsWith("//")) path = path.Substring(1);   // "file:///" + "/dir/x.png" -> "/dir/x.png"
                try { Finish(System.IO.File.ReadAllBytes(path), null); }
                catch (Exception e) { Finish(null, e.Message); }
                return;
            }
            HttpRequestMessage request;
            try
            {
                request = new HttpRequestMessage(form != null || postData != null ? HttpMethod.Post : HttpMethod.Get, url);
                if (form != null) request.Content = form.Content();
                else if (postData != null) request.Content = new ByteArrayContent(postData);
                if (headers != null)
                    foreach (var h in headers)
                        if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                        {
                            request.Content.Headers.Remove(h.Key);
                            request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
            }
            catch (Exception e) { Finish(null, e.Message); return; }
            Task.Run(() => Send(request));
        }

        async Task Send(HttpRequestMessage request)
        {
            try
            {
                using (HttpResponseMessage response = await client.SendAsync(request))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync();
                    var h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    h["STATUS"] = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    foreach (var x in response.Headers) h[x.Key] = string.Join(", ", x.Value);
                    foreach (var x in response.Content.Headers) h[x.Key] = string.Join(", ", x.Value);
                    headersValue = h;
                    Finish(body, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase);
                }
            }
            catch (HttpRequestException e) { Finish(null, e.InnerException?.Message ?? e.Message); }
            catch (Exception e) { Finish(null, e.Message); }
        }

        void Finish(byte[] body, string error)
        {
            result = body;
            errorValue = error;
            done = true;
        }

        public string url { get { return urlValue; } }
        public bool isDone { get { return done; } }
        /// <summary>
        /// Only 0 or 1 in this stub, unlike Unity, which reports fractional progress while a
        /// request runs.
        /// </summary>
        public float progress { get { return done ? 1f : 0f; } }
        public float uploadProgress { get { return done ? 1f : 0f; } }
        public string error { get { return done ? errorValue : null; } }
        public byte[] bytes { get { return done && result != null ? result : new byte[0]; } }
        public int bytesDownloaded { get { return bytes.Length; } }
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public Dictionary<string, string> responseHeaders { get { return done ? headersValue : new Dictionary<string, string>(); } }

        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                return t;
            }
        }
        /// <summary>
        /// Gives the same readable texture as texture, unlike Unity, whose texture from this
        /// property cannot be read back on the CPU.
        /// </summary>
        public Texture2D textureNonReadable { get { return texture; } }
        public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }

        public override bool keepWaiting { get { return !done; } }
        /// <summary>
        /// Does nothing here, unlike Unity, whose Dispose aborts a request that is still running.
        /// </summary>
        public void Dispose() { }

        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
        public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }
    }
}
