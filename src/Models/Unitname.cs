/*
 * Data holder pairing an int idn with a string unitnm.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class Unitname
    {
        public int idn { get; set; }

        public string unitnm { get; set; }
    }
}
