/*
 * Data holder of four strings, the same set as WomenListModel.
 */
namespace evdedex.Models
{
    public class WomenListAdmin
    {
        public string uidn { get; set; }

        public string sname { get; set; }

        public string punit { get; set; }

        public string mobno { get; set; }
    }
}
