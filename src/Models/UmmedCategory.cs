/*
 * Data holder of three strings: ummedhindi, ummedenglish and catcode.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class UmmedCategory
    {
        public string ummedhindi { get; set; }

        public string ummedenglish { get; set; }

        public string catcode { get; set; }
    }
}
