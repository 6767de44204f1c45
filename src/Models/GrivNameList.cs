/*
 * Data holder of four string properties: uidn, uname, punit and rank1.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class GrivNameList
    {
        public string uidn { get; set; }

        public string uname { get; set; }

        public string punit { get; set; }

        public string rank1 { get; set; }
    }
}
