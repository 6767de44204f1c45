/*
 * Single-property data holder with one string, subCate.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class SubExtraCurri
    {
        public string subCate { get; set; }
    }
}
