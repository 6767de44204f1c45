/*
 * Data holder of seven strings and a DateTime; it adds pname, rank1, punit, idno and mobno to the
 * three VigilSave properties.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
  public  class VigilDisModel
    {
        public string uidn { get; set; }

        public string pname { get; set; }

        public string rank1 { get; set; }

        public string punit { get; set; }

        public string vigilreport { get; set; }

        public DateTime datesubmit { get; set; }

        public string idno { get; set; }
        public string mobno { get; set; }
    }
}
