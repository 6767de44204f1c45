using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using evdedex.Models;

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

        /// <summary>
        /// Keeps the code on the server for the signed-in member for eight minutes.
        /// </summary>
        public Task<string> GetSaveOtpAsync(int otp)
        {
            return ApiCall.GetAsync<string>("saveotp/?otp=" + otp);
        }

        /// <summary>
        /// "OK" when the typed code is the one saved and still valid.
        /// </summary>
        public Task<string> GetCheckSaveAsync(string otp)
        {
            return ApiCall.GetAsync<string>("checkotp/?otp=" + Uri.EscapeDataString(otp ?? ""));
        }

        public Task<List<Unitname>> GetUnitNameAsync()
        {
            return ApiCall.GetAsync<List<Unitname>>("unitname/");
        }

        public Task<List<TGround>> GetTransGroundAsync()
        {
            return ApiCall.GetAsync<List<TGround>>("transground/");
        }

        /// <summary>
        /// "eligible" unless the member has a transfer application pending, else null.
        /// </summary>
        public async Task<string> GetCheckUidForTfrAsync()
        {
            var result = await ApiCall.GetAsync<string>("checkuidtfr/");
            return result == "eligible" ? result : null;
        }

        public Task<string> PostTransSaveAsync(TransferSave save)
        {
            return ApiCall.PostAsync("transfersave/", save);
        }
    }
}
