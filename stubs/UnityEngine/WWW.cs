// Stand-in for Unity's WWW: a real HTTP GET, started when it is made; a coroutine that yields it
// waits for the answer (up to the timeout). Not Unity's code.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<string> request;
        string failure;

        public WWW(string url)
        {
            request = Get(url);
        }

        async Task<string> Get(string url)
        {
            try
            {
                using HttpResponseMessage response = await client.GetAsync(url);
                string body = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                return body;
            }
            catch (Exception e)
            {
                failure = e.Message;
                return string.Empty;
            }
        }

        public bool isDone => request.IsCompleted;

        public override bool keepWaiting
        {
            get
            {
                request.Wait(TimeSpan.FromSeconds(10));
                return !request.IsCompleted;
            }
        }

        public string text => isDone ? request.Result : string.Empty;
        public string error => isDone ? failure : null;

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }
}
