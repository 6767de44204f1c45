/*
 * Single-property data holder carrying one string, fyear.
 */
namespace evdedex.Models
{
    public class gpfyear
    {
        public string fyear { get; set; }
    }
}
