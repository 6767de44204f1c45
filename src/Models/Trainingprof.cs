/*
 * Data holder of seven strings; trgfm and trgto stay strings, so no date parsing or ordering check
 * happens here.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
   public class Trainingprof
    {
        public string idn { get; set; }

        public string uidn { get; set; }

        public string nmofcourse { get; set; }

        public string trgfm { get; set; }

        public string trgto { get; set; }

        public string nmtc { get; set; }

        public string trgresult { get; set; }
    }
}
