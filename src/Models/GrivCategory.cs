/*
 * Single-property data holder carrying one string, givcategory.
 */
using Newtonsoft.Json;

namespace evdedex.Models
{
    public class GrivCategory
    {
        public string givcategory { get; set; }
    }
}
