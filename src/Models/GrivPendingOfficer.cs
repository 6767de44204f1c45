/*
 * Data holder of four strings; pending is a string rather than a number, so no count arithmetic
 * happens here.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class GrivPendingOfficer
    {
        public string UID_ { get; set; }

        public string pending { get; set; }

        public string Name_ { get; set; }

        public string Rank_ { get; set; }
    }
}
