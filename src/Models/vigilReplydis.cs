/*
 * Data holder of two strings and a DateTime, a subset of VigilReply.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class vigilReplydis
    {
        public string toid { get; set; }

        public string msgdetails { get; set; }

        public DateTime datesave { get; set; }

    }
}
