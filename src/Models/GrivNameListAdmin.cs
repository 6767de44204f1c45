/*
 * Data holder of five strings with exactly the same property names as SearchOfficerforGriv.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class GrivNameListAdmin
    {
        public string uidn { get; set; }

        public string rank1 { get; set; }

        public string utype { get; set; }

        public string punit { get; set; }

        public string mobno { get; set; }
    }
}
