/*
 * Holds six category totals as strings rather than numbers, so callers must parse them before
 * comparing or summing.
 */
namespace evdedex.Models
{
    public class TotalCount
    {
        public string DepuTotal { get; set; }
        public string FeedbackTotal { get; set; }
        public string GrivTotal { get; set; }
        public string RegTotal { get; set; }
        public string TransferTotal { get; set; }
        public string VigilTotal { get; set; }
    }
}
