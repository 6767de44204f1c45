/*
 * Data holder of four string properties and one non-nullable DateTime, lastdt, with no logic or
 * validation.
 */
using Newtonsoft.Json;
using System;

namespace evdedex.Models
{
    public class DepuList
    {
        public string idn { get; set; }

        public string depudetails { get; set; }

        public string depuloc { get; set; }

        public string depultr { get; set; }

        public DateTime lastdt { get; set; }
    }
}
