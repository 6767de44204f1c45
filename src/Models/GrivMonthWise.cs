/*
 * Holds one total for a month and year, plus a Flag, all as strings.
 */
namespace evdedex.Models
{
    public class GrivMonthWise
    {
        public string GrivTotal { get; set; }
        public string MonthYear { get; set; }
        public string Month_ { get; set; }
        public string Year_ { get; set; }
        public string Flag { get; set; }
    }
}
