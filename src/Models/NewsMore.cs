/*
 * Holds a title, a text and a link for one news entry, all as strings.
 */
namespace evdedex.Models
{
    public class NewsMore
    {
        public string title { get; set; }
        public string text1 { get; set; }
        public string link1 { get; set; }
    }
}
