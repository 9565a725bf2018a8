// Stand-in for Unity's WWW and WWWForm: a real, synchronous HTTP POST made in the constructor.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient();

        public bool isDone { get; } = true;
        // Transport error or "<code> <reason>" for a non-2xx status; null on success.
        public string error { get; }
        // The body; "" when nothing was received.
        public string text { get; } = "";

        public WWW(string url, WWWForm form)
        {
            // Every request goes to this machine: env GAME_SERVER, else the stand-in's default address.
            string server = Environment.GetEnvironmentVariable("GAME_SERVER");
            var s = new Uri(string.IsNullOrEmpty(server) ? "http://127.0.0.1:5080" : server);
            url = new UriBuilder(url) { Scheme = s.Scheme, Host = s.Host, Port = s.Port }.Uri.ToString();
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form.fields) };
                using var response = client.Send(request);
                text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
