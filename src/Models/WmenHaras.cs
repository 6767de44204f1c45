/*
 * Data holder of four strings and a DateTime; WomenReplySaveM has these same five properties plus
 * fordid and recedid.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class WmenHaras
    {
        public string sharasID { get; set; }

        public string uidn { get; set; }

        public string sharasgriv { get; set; }

        public DateTime datesave { get; set; }

        public string inouts { get; set; }
    }
}
