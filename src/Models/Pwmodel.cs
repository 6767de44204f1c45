/*
 * Data holder of three string properties: unam, passo and mobno.
 */
namespace evdedex.Models
{
    public class Pwmodel
    {
        public string unam { get; set; }
        public string passo { get; set; }
        public string mobno { get; set; }

    }
}
