/*
 * Wraps three authenticated GET calls to the deputation API at Contacts.BaseApiAddress: fetching
 * the circular list, checking eligibility for a reference, and checking an existing application.
 * Each method builds its own HttpClient with a JSON Accept header, a fixed User-Agent and a Bearer
 * header from the accessToken field. It then maps the response to a list, a status string or null.
 * Callers must treat null as covering several outcomes: unauthorized, empty and unrecognized
 * results.
 */
using evdedex.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace evdedex.Services
{
    public class DeputationService
    {
        /// <summary>
        /// GET ALL : deputation Circular
        /// </summary>
        public async Task<List<DepuList>> GetCircularAsync()
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "application/json");
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (Windows NT 6.2; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            var responses = await client.GetAsync(Contacts.BaseApiAddress + "deputationcircular");
            if (!responses.IsSuccessStatusCode)
            {
                // Only 401 returns early; any other failure status falls through, and its body is
                // read and parsed as if the call had succeeded.
                if (responses.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return null;
                }
            }
            var result = await responses.Content.ReadAsStringAsync();
            // An empty JSON array gives null rather than an empty list, so callers get the same
            // value as for 401.
            if (result == "[]")
            {
                return null;
            }
            var _infoDepu = JsonConvert.DeserializeObject<List<DepuList>>(result);
            client.Dispose();
            return _infoDepu;
        }
        /// <summary>
        /// Read once when the service is constructed, so a token changed in settings later is not
        /// seen by an existing instance.
        /// </summary>
        string accessToken = Helpers.Settings.AccessToken;
        /// <summary>
        /// deputation eligibilty check
        /// </summary>
        public async Task<string> GetChekEliAsync(string adds)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "application/json");
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (Windows NT 6.2; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            var responses = await client.GetAsync(Contacts.BaseApiAddress + "depuelicheck/?refdepu=" + adds);
            if (!responses.IsSuccessStatusCode)
            {
                if (responses.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return null;
                }
            }
            var result = await responses.Content.ReadAsStringAsync();
            client.Dispose();
            // The body is matched exactly: ["eligible"] maps to Eligible and ["noteligible"] to
            // NotEligible. Any other text, including other whitespace or a failure body, gives
            // null.
            if (result == "[\"eligible\"]")
                return "Eligible";
            else if (result == "[\"noteligible\"]")
                return "NotEligible";
            return null;
        }

        /// <summary>
        /// deputation eligibilty check and apply
        /// </summary>
        public async Task<string> GetChekAndApplyAsync(string adds)
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "application/json");
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (Windows NT 6.2; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            var responses = await client.GetAsync(Contacts.BaseApiAddress + "depualreadyapply/?refnodepu=" + adds);
            // Only 201 Created counts as OK; a 200 or other success status falls through to null.
            if (responses.IsSuccessStatusCode)
            {
                if (responses.StatusCode == System.Net.HttpStatusCode.Created)
                {
                    var ok = "OK";
                    return ok;
                }
            }
            else if (responses.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                var notok = "NOTOK";
                return notok;
            }
            // Reached for success codes other than 201 and for failures other than 400; the body
            // is read but unused, and null is returned.
            var result = await responses.Content.ReadAsStringAsync();
            client.Dispose();

            return null;
        }
    }
}
