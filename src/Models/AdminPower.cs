/*
 * Data holder with two settable string properties and no logic.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class AdminPower
    {
        public string powercode { get; set; }

        public string npower { get; set; }
    }
}
