// Stand-in for linqtotwitter (not served here): application-only sign-in to Twitter's API,
// written from the app's callers. The backend stand-in plays Twitter.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace LinqToTwitter.OAuth
{
    public class InMemoryCredentialStore
    {
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
    }

    public class ApplicationOnlyAuthorizer
    {
        internal const string ApiAddress = "http://api.twitter.com/";

        public InMemoryCredentialStore CredentialStore { get; set; }

        internal string BearerToken { get; private set; }

        /// <summary>
        /// Posts the key and secret (basic auth, grant_type=client_credentials) and keeps the
        /// bearer token that comes back.
        /// </summary>
        public async Task AuthorizeAsync()
        {
            using (var client = new HttpClient())
            {
                var pair = Uri.EscapeDataString(CredentialStore.ConsumerKey) + ":" + Uri.EscapeDataString(CredentialStore.ConsumerSecret);
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(pair)));
                var body = new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("grant_type", "client_credentials") });
                var response = await client.PostAsync(ApiAddress + "oauth2/token", body);
                response.EnsureSuccessStatusCode();
                BearerToken = JObject.Parse(await response.Content.ReadAsStringAsync()).Value<string>("access_token");
            }
        }
    }
}
