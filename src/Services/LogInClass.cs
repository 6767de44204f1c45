/*
 * Runs a captcha-gated login against a remote API and stores the results in the static Settings
 * fields. GetCaptchaFmServer fetches a captcha and stores its code and image data in Settings.
 * LoginAsync first passes the user's captcha answer to CaptchaVerify and stops unless the server
 * replies with exactly true. It then clears the cached user fields, posts the credentials to the
 * token endpoint and returns the access token. GetloginsessAsync takes that token and fills the
 * user fields from the session endpoint.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using evdedex.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace evdedex.Services
{
    internal class LogInClass
    {
        public async Task<string> CaptchaVerify(string usrinput_, string hashcd)
        {
            using var client = new HttpClient();
            client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "application/json");
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent",
              "Mozilla/5.0 (Windows NT 6.2; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");

            // Both query values are escaped, and a null argument is sent as an empty value rather
            // than failing.
            var Response = await client.GetAsync(Contacts.BaseApiAddress
                  + "getcaptcha_return/?userinput=" + Uri.EscapeDataString(usrinput_ ?? string.Empty)
                  + "&hash_=" + Uri.EscapeDataString(hashcd ?? string.Empty));

            // Only a 401 yields null here; any other error status falls through, and its body is
            // read and returned like a success.
            if (!Response.IsSuccessStatusCode && Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                return null;
            }

            var content = await Response.Content.ReadAsStringAsync();
            if (content == "[]")
            {
                return null;
            }

            // The raw body is returned unparsed, so callers compare text directly.
            return content;
        }
        public async Task<string> LoginAsync(string userName, string password, string usrinput_, string hashcd)
        {
            #region captcha

            var captchares = await CaptchaVerify(usrinput_, hashcd);
            // Any result other than exactly true, including null from a 401 or an empty array,
            // produces this fixed string, which the caller must tell apart from a token.
            if (captchares != "true")
            {
                return "Captcha Error";
            }

            // The password is sent as Base64 of its UTF-8 bytes, so the token endpoint must decode
            // it before checking.
            var passwordBytes = System.Text.Encoding.UTF8.GetBytes(password);
            // For example, the password abc becomes YWJj.
            var passwordAsBase64 = Convert.ToBase64String(passwordBytes);
            #endregion


            // These fields are cleared before the token request, so a failed login leaves them
            // empty rather than holding the previous user's values.
            Settings.Uname = "";
            Settings.Uidno = "";
            Settings.MobNo = "";
            Settings.AccessToken = "";
            Settings.Emailaddr = "";

            var pairs = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>
            {
                new System.Collections.Generic.KeyValuePair<string, string>("username", userName),
                new System.Collections.Generic.KeyValuePair<string, string>("password", passwordAsBase64),
                new System.Collections.Generic.KeyValuePair<string, string>("grant_type", "password")
            };
            // Network errors, a body that is not JSON and parse errors are all caught and reported
            // as null.
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Post, Contacts.BaseApiAddresslogin + "Token");
                request.Content = new FormUrlEncodedContent(pairs);

                using var client = new HttpClient();
                client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "application/json");
                client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent",
                      "Mozilla/5.0 (Windows NT 6.2; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");

                var response = await client.SendAsync(request);
                var contents = await response.Content.ReadAsStringAsync();
                JObject jsonDe = JsonConvert.DeserializeObject<dynamic>(contents);
                var expiredate = jsonDe.Value<DateTime>(".expires");
                var acctoken = jsonDe.Value<string>("access_token");
                var exptime_ = jsonDe.Value<int>("expires_in");
                // The expiry is counted from the local clock; an expires_in of 3600 sets it one
                // hour after now.
                Settings.AccessTokenExpirationDate = DateTime.Now + TimeSpan.FromSeconds(exptime_);
                client.Dispose();
                
                return acctoken;
            }
            catch
            {
                return null;
            }
        }
        public async Task<string> GetloginsessAsync(string accessTokenp)
        {
            using var client = new HttpClient();
            client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "application/json");
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent",
              "Mozilla/5.0 (Windows NT 6.2; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");

            // The token from LoginAsync is sent as a bearer header, so this must run after a
            // successful login.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessTokenp);

            var Response = await client.GetAsync(Contacts.BaseApiAddress + "sessdata/");
            
            if (!Response.IsSuccessStatusCode && Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                return null;
            }

            var content = await Response.Content.ReadAsStringAsync();
            if (content == "[]")
            {
                return null;
            }

            // The body is read as a JSON array, and only its first element is used; fields are
            // mapped as written, such as utype into Uname and unam into Uidno.
            dynamic session = JsonConvert.DeserializeObject<dynamic>(content);
            Settings.Uname = session[0].utype;
            Settings.Uidno = session[0].unam;
            Settings.MobNo = session[0].mobno;
            Settings.Emailaddr = session[0].email;
            client.Dispose();
            // Results are delivered only through Settings; the returned string is null on every
            // path.
            return null;
        }
        public async Task<string> GetCaptchaFmServer()
        {
            using var client = new HttpClient();
            client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "application/json");
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent",
              "Mozilla/5.0 (Windows NT 6.2; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");

            var Response = await client.GetAsync(Contacts.BaseApiAddress + "getcaptcha/");

            if (!Response.IsSuccessStatusCode && Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                return null;
            }

            var content = await Response.Content.ReadAsStringAsync();
            if (content == "[]")
            {
                return null;
            }

            // The body is read as a single object holding CaptchaCode and CaptchaByteData keys,
            // which become the Settings values the caller shows and later verifies against.
            dynamic captcha = JsonConvert.DeserializeObject<dynamic>(content);
            Settings.CaptchaCode = "";
            Settings.CaptchIMG = "";
            Settings.CaptchaCode = captcha["CaptchaCode"];
            Settings.CaptchIMG = captcha["CaptchaByteData"];
            client.Dispose();

            return null;
        }
    }
}
