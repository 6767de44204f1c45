/*
 * Pairs an image path with a text string for one news item.
 */
namespace evdedex.Models
{
    public class NewsImage
    {
        public string Image_Path { get; set; }
        public string text1 { get; set; }
    }
}
