/*
 * Data holder of two ints, two DateTime bounds and a string apargrade; uidn is an int here, unlike
 * the string uidn elsewhere.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class Apapr
    {

        public int idn { get; set; }

        public int uidn { get; set; }

        public DateTime aparfm { get; set; }

        public DateTime aparto { get; set; }

        public string apargrade { get; set; }

    }
}
