/*
 * Describes one circular with slno, circularno, details and fortcs strings plus a DateTime
 * lastdate.
 */
using System;

namespace evdedex.Models
{
    public class TrainingCircular
    {
        public string slno { get; set; }
        public string circularno { get; set; }
        public string details { get; set; }
        public string fortcs { get; set; }
        public DateTime lastdate { get; set; }
    }
}
