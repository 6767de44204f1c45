/*
 * Three data shapes for report listings: one holds replied and not-replied counts with a total,
 * one describes a person's record with two dates, and one holds a displayed entry with its text
 * and save date.
 */
using System;

namespace evdedex.Models
{
    public class ExmanGrivSummary
    {
        /// <summary>
        /// All three counts are strings, so any arithmetic or comparison on them needs parsing
        /// first.
        /// </summary>
        public string NotRepliedcont { get; set; }
        public string RepliedCount { get; set; }
        public string Total { get; set; }
    }
    public class ExmanGrivRepliedNotRep
    { 
        public string GrivID { get; set; }
        public string LastRank { get; set; }
        public string MobileNo { get; set; }
        public string Name { get; set; }
        public string PPO { get; set; }
        public string UnitLast { get; set; }
        public DateTime dofbirth { get; set; }
        public DateTime dofr { get; set; }
    }

    public class ExmanGrivDisplayModel
    {
        public string Griv { get; set; }
        public DateTime datesave { get; set; }
        public string grivreport { get; set; }
        public string ppono { get; set; }
        public string slno { get; set; }
    }
}
