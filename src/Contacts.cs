/*
 * Two backend base addresses; ApiCall prefixes BaseApiAddress to every request path that the
 * services pass it.
 */
namespace evdedex
{
    /// <summary>
    /// The backend's addresses.
    /// </summary>
    public static class Contacts
    {
        public const string BaseApiAddress = "http://app-portal.example/api/";
        public const string BaseApiAddresslogin = "http://app-portal.example/";
    }
}
