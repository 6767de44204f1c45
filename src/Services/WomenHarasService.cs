using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using evdedex.Models;

namespace evdedex.Services
{
    /// <summary>
    /// The harassment reports for the admin, and the admin's replies.
    /// </summary>
    public class WomenHarasService
    {
        /// <summary>
        /// The members who have sent reports.
        /// </summary>
        public Task<List<WomenListAdmin>> GetWomenListsAsync()
        {
            return ApiCall.GetAsync<List<WomenListAdmin>>("womenlist/");
        }

        /// <summary>
        /// The member's reports and the replies to them.
        /// </summary>
        public Task<List<WomenHarasDisplay>> GetWomenHarasRepoAsync(string uid)
        {
            return ApiCall.GetAsync<List<WomenHarasDisplay>>("womenharasrepo/?uid=" + Uri.EscapeDataString(uid ?? ""));
        }

        public Task<string> PostWomenSaveAsync(WomenReplySaveM reply)
        {
            return ApiCall.PostAsync("womenreply/", reply);
        }
    }
}
