/*
 * Data holder whose JsonProperty attributes map each Pascal-case property to a lowercase JSON key,
 * so Newtonsoft reads and writes textmsg, idn, title, text1, datesave and rn. Datesave is a
 * DateTimeOffset, keeping any offset in the source.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
public class News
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
