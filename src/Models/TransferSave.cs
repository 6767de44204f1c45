/*
 * Data holder of six strings and one DateTime; the three choices cho1 to cho3 are separate
 * properties rather than a list.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class TransferSave
    {
        public string uidn { get; set; }

        public string cho1 { get; set; }

        public string cho2 { get; set; }

        public string cho3 { get; set; }

        public string ground1 { get; set; }

        public string remarks { get; set; }

        public DateTime datesav { get; set; }
    }
}
