/*
 * Data holder with the same shape as News: JsonProperty attributes map Pascal-case properties to
 * lowercase JSON keys such as textmsg and rn, and Datesave keeps its offset as a DateTimeOffset.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
  public  class NewsOne
    {
        [JsonProperty("textmsg")]
        public string Textmsg { get; set; }

        [JsonProperty("idn")]
        public long Idn { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("text1")]
        public string Text1 { get; set; }

        [JsonProperty("datesave")]
        public DateTimeOffset Datesave { get; set; }

        [JsonProperty("rn")]
        public long Rn { get; set; }
    }
}
