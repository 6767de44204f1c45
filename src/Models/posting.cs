/*
 * Data holder of three strings and a DateTime; pfrom is a DateTime but pto is a string.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class Posting
    {
        public string punit { get; set; }

        public DateTime pfrom { get; set; }

        public string pto { get; set; }

        public string rank { get; set; }
    }
}
