/*
 * Data holder of two strings, msgdetails and linkurl.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class NotificationModel
    {
        public string msgdetails { get; set; }

        public string linkurl { get; set; }
    }
}
