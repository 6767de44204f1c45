/*
 * Data holder of eleven strings and one DateTime, datesv. The names fall into two parallel
 * triples, fordtoname, ford2, unit22 and fordbyname, ford11, unit11. flag and sln are strings, so
 * any numeric or boolean meaning is left to whatever fills or reads the object.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class GrivDetails
    {
        public string uidn { get; set; }

        public string fordtoname { get; set; }

        public string ford2 { get; set; }

        public string unit22 { get; set; }

        public string girevance { get; set; }

        public string fordbyname { get; set; }

        public string ford11 { get; set; }

        public string unit11 { get; set; }

        public DateTime datesv { get; set; }

        public string flag { get; set; }

        public string grivID { get; set; }

        public string sln { get; set; }
    }
}
