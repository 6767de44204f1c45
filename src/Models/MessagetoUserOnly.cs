/*
 * Data holder of four strings and a DateTime; it has toid, which MessagetoUserService lacks, and
 * has no forall.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
  public  class MessagetoUserOnly
    {
        public string toid { get; set; }

        public string fmid { get; set; }

        public string msgdetails { get; set; }

        public DateTime datesave { get; set; }

        public string linkurl { get; set; }
    }
}
