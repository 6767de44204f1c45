/*
 * Holds a saved suggestion: two identifiers, its text and a DateTime save stamp.
 */
using System;

namespace evdedex.Models
{
    public class SuggsSave
    {
        public string uidno { get; set; }
        public string suggestiontxt { get; set; }
        public string suggID { get; set; }
        public DateTime dtsave { get; set; }
    }
}
