/*
 * Data holder of four strings and a DateTime; flag is a string rather than a bool.
 */
using System;

namespace evdedex.Models
{
    public class VigilReply
        {
            public string toid {get; set;}
            public string fmid { get; set; }
            public string msgdetails { get; set; }
            public DateTime datesave { get; set; }
            public string flag { get; set; }
        }
}
