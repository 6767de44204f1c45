/*
 * Builds a six-character text captcha on the device by drawing random characters from a fixed
 * alphabet, using one Random shared across calls.
 */
using System;

namespace evdedex.Services
{
    /// <summary>
    /// A text captcha made on the phone.
    /// </summary>
    public class CapchaService
    {
        static readonly Random random = new Random();

        public string FillCapctha()
        {
            const string letters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            var code = new char[6];
            // Random is not thread-safe, so concurrent callers take turns on the shared instance.
            lock (random)
            {
                for (int i = 0; i < code.Length; i++)
                {
                    code[i] = letters[random.Next(letters.Length)];
                }
            }
            return new string(code);
        }
    }
}
