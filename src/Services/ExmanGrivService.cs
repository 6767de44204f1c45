using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using evdedex.Models;

namespace evdedex.Services
{
    public class ExmanGrivService
    {
        /// <summary>
        /// An ex-serviceman's grievance from the public form: "OK" when stored.
        /// </summary>
        public Task<string> PostExmanGrivSubmitAsync(ExmanGrivSubmitModel griv)
        {
            return ApiCall.PostAsync("exmangrivsubmit/", griv);
        }

        public Task<List<ExmanGriv>> GetExmanGrivsAsync()
        {
            return ApiCall.GetAsync<List<ExmanGriv>>("exmangrivs/");
        }

        /// <summary>
        /// The admin's reply to a grievance: "OK" when stored.
        /// </summary>
        public Task<string> PostExmanGrivSaveAsync(ExmanGriveReplyModel reply)
        {
            return ApiCall.PostAsync("exmanreply/", reply);
        }

        /// <summary>
        /// The earlier replies to the grievance with this serial number.
        /// </summary>
        public Task<List<ExmanReplyDisplay>> GetExmanReplyDisAsync(string slno)
        {
            return ApiCall.GetAsync<List<ExmanReplyDisplay>>("exmanreplydis/?slno=" + Uri.EscapeDataString(slno ?? ""));
        }

        public Task<List<ExmanGrivSummary>> GetExmanGrivSummaryAsync()
        {
            return ApiCall.GetAsync<List<ExmanGrivSummary>>("exmansummary/");
        }

        public Task<List<ExmanGrivRepliedNotRep>> GetExmangrivRepliedAsync()
        {
            return ApiCall.GetAsync<List<ExmanGrivRepliedNotRep>>("exmanreplied/");
        }

        public Task<List<ExmanGrivRepliedNotRep>> GetExmangrivNotRepliedAsync()
        {
            return ApiCall.GetAsync<List<ExmanGrivRepliedNotRep>>("exmannotreplied/");
        }

        /// <summary>
        /// The replied grievances of the PPO with their replies, in date order.
        /// </summary>
        public Task<List<ExmanGrivDisplayModel>> GetExmangrivRepliedDisplayAsync(string ppo)
        {
            return ApiCall.GetAsync<List<ExmanGrivDisplayModel>>("exmanrepliedis/?ppo=" + Uri.EscapeDataString(ppo ?? ""));
        }

        public Task<List<ExmanGrivDisplayModel>> GetExmangrivNotRepliedDisplayAsync(string ppo)
        {
            return ApiCall.GetAsync<List<ExmanGrivDisplayModel>>("exmannotrepliedis/?ppo=" + Uri.EscapeDataString(ppo ?? ""));
        }
    }
}
