using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using evdedex.Models;

namespace evdedex.Services
{
    public class VigilanceService
    {
        public Task<List<VigilDisModel>> GetVigilDetailsAsync()
        {
            return ApiCall.GetAsync<List<VigilDisModel>>("vigildetails/");
        }

        public Task<string> PostVigilReplySaveAsync(VigilReply reply)
        {
            return ApiCall.PostAsync("vigilreply/", reply);
        }

        /// <summary>
        /// The earlier replies from one member to another.
        /// </summary>
        public Task<List<vigilReplydis>> GetVigilReplydisAsync(string toid, string fmid)
        {
            return ApiCall.GetAsync<List<vigilReplydis>>("vigilreplydis/?toid=" + Uri.EscapeDataString(toid ?? "") + "&fmid=" + Uri.EscapeDataString(fmid ?? ""));
        }
    }
}
