/*
 * Data holder whose StatusID is a ulong, covering the full unsigned 64-bit range; the other four
 * properties are strings.
 */
using LinqToTwitter;
using Newtonsoft.Json;

namespace evdedex.Models
{
   public class Tweet
    {
        public ulong StatusID { get; set; }
        public string ScreenName { get; set; }
        public string Text { get; set; }
        public string ImageUrl { get; set; }
        public string MediaUrl { get; set; }
    }
}
