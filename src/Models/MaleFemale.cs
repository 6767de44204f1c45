/*
 * Single-property data holder with one string, maleFemale.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class MaleFemale
    {
        public string maleFemale { get; set; }
    }
}
