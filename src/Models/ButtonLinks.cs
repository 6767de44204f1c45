/*
 * Holds one link string; the class has no behavior of its own.
 */
namespace evdedex.Models
{
    public class ButtonLinks
    {
        public string link { get; set; }
    }
}
