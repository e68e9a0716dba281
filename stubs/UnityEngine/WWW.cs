// Stand-in for the Unity engine's WWW: a real HTTP GET, done at once (a coroutine that yields it goes on
// the next frame). text is the body; error is null on success and a message on a failed connection or an
// error status.
using System;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
    public sealed class WWW
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public WWW(string url)
        {
            text = string.Empty;
            try
            {
                using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
                {
                    text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode)
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException || e is UriFormatException)
            {
                error = e.Message;
            }
        }

        public string text { get; private set; }
        public string error { get; private set; }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }
}
