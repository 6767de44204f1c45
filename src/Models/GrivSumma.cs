/*
 * Holds five counts as strings; nothing here checks that the parts add up to TotalGriv.
 */
namespace evdedex.Models
{
    public class GrivSumma
    {
        public string unattended { get; set; }
        public string Resolved { get; set; }
        public string NotResolved { get; set; }
        public string TotalGriv { get; set; }
        public string Attended { get; set; }
    }
}
