/*
 * Data holder of five strings with the same property names as GrivNameListAdmin.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class SearchOfficerforGriv
    {
        public string uidn { get; set; }

        public string rank1 { get; set; }

        public string utype { get; set; }

        public string punit { get; set; }

        public string mobno { get; set; }
    }
}
