using System;
using System.Collections.Generic;

namespace evdedex.Helpers
{
    /// <summary>
    /// The signed-in member's session and the cached news, held in memory for the app's life.
    /// </summary>
    public static class Settings
    {
        public static string AccessToken { get; set; } = "";
        public static DateTime AccessTokenExpirationDate { get; set; }
        public static string Uname { get; set; } = "";
        public static string Uidno { get; set; } = "";
        public static string MobNo { get; set; } = "";
        public static string Emailaddr { get; set; } = "";
        public static string CaptchaCode { get; set; } = "";
        public static string CaptchIMG { get; set; } = "";
        public static List<string> NewsImageUrls { get; set; } = new List<string>();
    }
}
