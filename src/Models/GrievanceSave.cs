/*
 * Data holder of six strings and one DateTime. The ID fields grivID, uidn, forwardID and recedID
 * are plain strings with no format or existence check.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class GrievanceSave
    {
        public string grivID { get; set; }

        public string uidn { get; set; }

        public string forwardID { get; set; }

        public string recedID { get; set; }

        public string girevance { get; set; }

        public string inout { get; set; }

        public DateTime datesv { get; set; }
    }
}
