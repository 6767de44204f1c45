/*
 * Plain data holder for a submitted report, with several identity and contact strings, the
 * grivreport text, and three DateTime fields.
 */
using System;

namespace evdedex.Models
{
    public class ExmanGrivSubmitModel
    {
        public string ppono { get; set; }
        public string nnam { get; set; }
        public string ranklast { get; set; }
        public string unitlast { get; set; }
        /// <summary>
        /// DateTime is not nullable, so any of these dates left unset stays at DateTime.MinValue.
        /// </summary>
        public DateTime dofr { get; set; }
        public DateTime dofbirth { get; set; }
        public string mmob { get; set; }
        public string grivreport { get; set; }
        public DateTime datesave { get; set; }
    }
}
