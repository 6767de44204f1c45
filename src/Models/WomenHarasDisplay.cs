/*
 * Data holder of ten strings and a DateTime, laid out like GrivDetails but with sharasgriv and
 * sharasID in place of girevance and grivID, ford22 instead of ford2, and no flag.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class WomenHarasDisplay
    {
        public string uidn { get; set; }

        public string fordtoname { get; set; }

        public string ford22 { get; set; }

        public string unit22 { get; set; }

        public string sharasgriv { get; set; }

        public string fordbyname { get; set; }

        public string ford11 { get; set; }

        public string unit11 { get; set; }

        public DateTime datesave { get; set; }

        public string sharasID { get; set; }

        public string sln { get; set; }
    }
}
