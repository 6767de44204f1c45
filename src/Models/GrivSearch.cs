/*
 * Data holder of four strings, the same as GrivNameListAdmin without mobno.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class GrivSearch
    {
        public string uidn { get; set; }

        public string rank1 { get; set; }

        public string utype { get; set; }

        public string punit { get; set; }
    }
}
