/*
 * Data holder of five string properties and a DateTime. It shares idexman, replytext and datesave
 * with ExmanReplyDisplay and adds senderuid, nameexman and exmobile.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class ExmanGriveReplyModel
    {
        public string idexman { get; set; }

        public string senderuid { get; set; }

        public string nameexman { get; set; }

        public string replytext { get; set; }

        public string exmobile { get; set; }

        public DateTime datesave { get; set; }

    }
}
