/*
 * Data holder pairing an int idn with a string ground.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class TGround
    {
        public int idn { get; set; }

        public string ground { get; set; }
    }
}
