/*
 * Data holder of eight strings and a DateTime. It combines the MessagetoUserService properties
 * with toid and the utype, rank1 and punit strings.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class InboxMsg
    {
        public string fmid { get; set; }

        public string toid { get; set; }

        public string msgdetails { get; set; }

        public DateTime datesave { get; set; }

        public string forall { get; set; }

        public string linkurl { get; set; }
        public string utype { get; set; }

        public string rank1 { get; set; }

        public string punit { get; set; }
    }
}
