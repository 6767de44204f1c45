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

        /// <summary>
        /// A message to one member.
        /// </summary>
        public Task<string> PostMessageSaveonlyAsync(MessagetoUserOnly message)
        {
            return ApiCall.PostAsync("messageuser/", message);
        }

        /// <summary>
        /// A message to all.
        /// </summary>
        public Task<string> PostMessageSaveAsync(MessagetoUserService message)
        {
            return ApiCall.PostAsync("messageall/", message);
        }

        /// <summary>
        /// The messages to the signed-in member or to all, newest first.
        /// </summary>
        public Task<List<InboxMsg>> GetInboxMsgAsync()
        {
            return ApiCall.GetAsync<List<InboxMsg>>("inbox/");
        }
    }
}
