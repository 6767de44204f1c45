/*
 * Data holder of six strings and three DateTime values. Balances such as EL_Bal, HPL_Bal and
 * LvEncashBal are strings, while ELbalasOn, ELfm and ELto are non-nullable and read as
 * DateTime.MinValue when unset.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class LeaveLTC
    {
        public string EL_Bal { get; set; }

        public DateTime ELbalasOn { get; set; }

        public DateTime ELfm { get; set; }

        public DateTime ELto { get; set; }

        public string ELdays { get; set; }

        public string HPL_Bal { get; set; }

        public string LTCavilYr { get; set; }

        public string LTCkind { get; set; }

        public string LvEncashBal { get; set; }
    }
}
