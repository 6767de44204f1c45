/*
 * Single-property data holder with one string, rankname.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class OfficerRank
    {
        public string rankname { get; set; }
    }
}
