using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using evdedex.Models;

namespace evdedex.Services
{
    public class ResetPWservice
    {
        /// <summary>
        /// The member's password and mobile, or null for an unknown pair.
        /// </summary>
        public Task<List<Pwmodel>> GetPasswordAsync(string uid, string mobile)
        {
            return ApiCall.GetAsync<List<Pwmodel>>("forgotpw/?uid=" + Uri.EscapeDataString(uid) + "&mobno=" + Uri.EscapeDataString(mobile));
        }
    }
}
