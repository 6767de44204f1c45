/*
 * Data holder of seven strings and three DateTime values. dofr, dofbirth and datesave are
 * non-nullable, so a missing value reads as DateTime.MinValue, while slno is a string.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public  class ExmanGriv
    {
        public string ppono { get; set; }

        public string nnam { get; set; }

        public string ranklast { get; set; }

        public string unitlast { get; set; }

        public DateTime dofr { get; set; }

        public DateTime dofbirth { get; set; }

        public string mmob { get; set; }

        public string grivreport { get; set; }

        public DateTime datesave { get; set; }

        public string slno { get; set; }

    }
}
