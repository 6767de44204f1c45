using System;
using System.Threading.Tasks;

namespace evdedex.Services
{
    public class TransferService
    {
        /// <summary>
        /// Texts the message through the SMS gateway: "OTPOK" when sent, else null.
        /// </summary>
        public async Task<string> GetSendOtpAsync(string mobile, string text)
        {
            var sent = await ApiCall.GetAsync<string>("sendsms/?mobno=" + Uri.EscapeDataString(mobile ?? "") + "&msg=" + Uri.EscapeDataString(text ?? ""));
            return sent == "OTPOK" ? sent : null;
        }
    }
}
