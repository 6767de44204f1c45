/*
 * Carries old, new and confirmation password strings; nothing here checks that they match.
 */
namespace evdedex.Models
{
    public class PwChangeModel
    {
        public string oldpass { get; set; }
        public string newpass { get; set; }
        public string confirmpass { get; set; }
    }
}
