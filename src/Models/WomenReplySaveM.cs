/*
 * Data holder of six strings and a DateTime; fordid and recedid are plain strings with no format
 * or existence check.
 */
using System;

namespace evdedex.Models
{
     public class WomenReplySaveM
    {
        public string sharasID { get; set; }
        public string uidn { get; set; }
        public string fordid { get; set; }
        public string recedid { get; set; }
        public string sharasgriv { get; set; }
        public string inouts { get; set; }
        public DateTime datesave { get; set; }
    }
}
