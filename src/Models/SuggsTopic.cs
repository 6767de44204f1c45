/*
 * Describes one topic by an identifier, a subject and detail text, all as strings.
 */
namespace evdedex.Models
{
    public class SuggsTopic
    {
        public string suggID { get; set; }
        public string subj { get; set; }
        public string details_sub { get; set; }
    }
}
