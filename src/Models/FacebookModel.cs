/*
 * Data holder with a string id, a DateTime created_time and a string message.
 */
using System;

namespace evdedex.Models
{
  public  class FacebookModel
    {
        public string id { get; set; }
        public DateTime created_time { get; set; }
        public string message { get; set; }
    }
}
