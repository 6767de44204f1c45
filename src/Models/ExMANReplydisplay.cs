/*
 * Data holder of two strings and a non-nullable DateTime, datesave; an unset datesave reads as
 * DateTime.MinValue.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class ExmanReplyDisplay
    {
        public string idexman { get; set; }

        public string replytext { get; set; }

        public DateTime datesave { get; set; }
    }
}
