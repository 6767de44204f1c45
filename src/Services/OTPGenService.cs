using System;
using System.Threading.Tasks;

namespace evdedex.Services
{
    public class OTPGenService
    {
        /// <summary>
        /// Asks the server to text a new login password to the member with this mobile number and
        /// date of birth (d/M/yyyy); returns the sentence to show.
        /// </summary>
        public Task<string> GetOTPGenerAsync(string mobile, string dob)
        {
            return ApiCall.GetAsync<string>("otpgen/?mobno=" + Uri.EscapeDataString(mobile) + "&dob=" + Uri.EscapeDataString(dob));
        }
    }
}
