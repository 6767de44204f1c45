/*
 * Data holder of eight string properties, the same set as GPF. Amounts such as openbal, deposit
 * and closebal stay strings, so no arithmetic happens here.
 */
namespace evdedex.Models
{
    public class GpfModel
    {
        public string uid { get; set; }
        public string gpfac { get; set; }
        public string fyear { get; set; }
        public string openbal { get; set; }
        public string deposit { get; set; }
        public string advwiths { get; set; }
        public string interest { get; set; }
        public string closebal { get; set; }
    }
}
