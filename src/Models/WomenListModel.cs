/*
 * Data holder of four strings with the same names as WomenListAdmin.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class WomenListModel
    {
        public string uidn { get; set; }

        public string sname { get; set; }

        public string punit { get; set; }

        public string mobno { get; set; }
    }
}
