// Stand-in for the Unity engine: WWW and WWWForm, real HTTP done at once against GAME_SERVER_URL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    /// The request is made synchronously in the constructor (GET, or POST of the form as
    /// application/x-www-form-urlencoded) after replacing scheme, host and port of the URL with
    /// GAME_SERVER_URL. Unset: no request, error "Could not connect", empty text.
    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

        public readonly string url;
        public string text = "";
        public string error;
        public byte[] bytes = new byte[0];

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            try
            {
                if (string.IsNullOrEmpty(server)) { error = "Could not connect"; return; }
                var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, Rebase(url, server));
                if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
                using var response = client.Send(request);
                using (var body = new MemoryStream())
                {
                    response.Content.ReadAsStream().CopyTo(body);
                    bytes = body.ToArray();
                }
                text = Encoding.UTF8.GetString(bytes);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = "Could not connect: " + e.Message;
            }
        }

        static string Rebase(string url, string server)
        {
            server = server.TrimEnd('/');
            if (Uri.TryCreate(url, UriKind.Absolute, out var u) && (u.Scheme == "http" || u.Scheme == "https"))
                return server + u.PathAndQuery;
            return server + "/" + (url ?? "").TrimStart('/');
        }

        /// A placeholder texture when the body is not empty.
        public Texture2D texture => bytes.Length > 0 ? new Texture2D { name = url } : null;
    }
}
