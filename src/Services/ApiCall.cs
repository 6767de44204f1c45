using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace evdedex.Services
{
    /// <summary>
    /// The set-up every service shares, as DeputationService does it: the Accept and User-Agent
    /// headers and the bearer token from Settings.AccessToken, read at each call.
    /// </summary>
    internal static class ApiCall
    {
        static HttpClient NewClient()
        {
            var client = new HttpClient();
            client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "application/json");
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (Windows NT 6.2; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Helpers.Settings.AccessToken);
            return client;
        }

        /// <summary>
        /// GETs BaseApiAddress + address: 401 and a body of [] give null, else the body as T.
        /// </summary>
        public static async Task<T> GetAsync<T>(string address) where T : class
        {
            using (var client = NewClient())
            {
                var responses = await client.GetAsync(Contacts.BaseApiAddress + address);
                if (responses.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return null;
                }
                var result = await responses.Content.ReadAsStringAsync();
                if (result == "[]")
                {
                    return null;
                }
                return JsonConvert.DeserializeObject<T>(result);
            }
        }

        /// <summary>
        /// GETs BaseApiAddress + address for its status alone.
        /// </summary>
        public static async Task<HttpStatusCode> GetStatusAsync(string address)
        {
            using (var client = NewClient())
            {
                var responses = await client.GetAsync(Contacts.BaseApiAddress + address);
                return responses.StatusCode;
            }
        }

        /// <summary>
        /// POSTs the model as JSON: "OK" on a success status, else null.
        /// </summary>
        public static async Task<string> PostAsync(string address, object model)
        {
            using (var client = NewClient())
            {
                var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");
                var responses = await client.PostAsync(Contacts.BaseApiAddress + address, content);
                return responses.IsSuccessStatusCode ? "OK" : null;
            }
        }
    }
}
