/*
 * Data holder of four strings and a DateTime; forall is a string rather than a bool.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class MessagetoUserService
    {
        public string fmid { get; set; }

        public string msgdetails { get; set; }

        public DateTime datesave { get; set; }

        public string forall { get; set; }

        public string linkurl { get; set; }
    }
}
