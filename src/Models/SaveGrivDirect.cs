/*
 * Data holder of eight strings and one DateTime, datesv. Unlike GrievanceSave it carries mobileno,
 * direct, reasondirect and catgriv and has no forwardID or recedID.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class SaveGrivDirect
    {
        public string grivID { get; set; }

        public string uidn { get; set; }

        public string mobileno { get; set; }

        public string girevance { get; set; }

        public DateTime datesv { get; set; }

        public string inout { get; set; }

        public string direct { get; set; }

        public string reasondirect { get; set; }

        public string catgriv { get; set; }
    }
}
