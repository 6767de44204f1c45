/*
 * Single-property data holder wrapping one string value, Ecurri.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class ExtraCurri
    {
        public string Ecurri { get; set; }
    }
}
