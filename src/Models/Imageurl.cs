/*
 * Data holder with an int ImageID plus Image_Path and Description strings.
 */
namespace evdedex.Models
{
    public class Imageurl
    {
        public int ImageID { get; set; }

        public string Image_Path { get; set; }

        public string Description { get; set; }
    }
}
