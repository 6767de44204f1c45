/*
 * Data holder of eight strings with the same properties as GpfModel; amounts are strings, so no
 * arithmetic happens here.
 */
namespace evdedex.Models
{
   public class GPF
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
