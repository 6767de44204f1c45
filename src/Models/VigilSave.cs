/*
 * Data holder of two strings and a DateTime, datesubmit.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class VigilSave
    {
        public string uidn { get; set; }

        public string vigilreport { get; set; }

        public DateTime datesubmit { get; set; }
    }
}
