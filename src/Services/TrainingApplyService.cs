using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using evdedex.Models;

namespace evdedex.Services
{
    /// <summary>
    /// Training courses: the twins of DeputationService's circulars, eligibility and application.
    /// </summary>
    public class TrainingApplyService
    {
        public Task<List<TrainingCircular>> GetCircularTrgAsync()
        {
            return ApiCall.GetAsync<List<TrainingCircular>>("trgcircular/");
        }

        /// <summary>
        /// "Eligible" or "NotEligible"; null when neither answer could be read.
        /// </summary>
        public async Task<string> GetChekEliAsync(string reftrg)
        {
            var result = await ApiCall.GetAsync<List<string>>("trgelicheck/?reftrg=" + Uri.EscapeDataString(reftrg ?? ""));
            var answer = result != null && result.Count == 1 ? result[0] : null;
            return answer == "eligible" ? "Eligible" : answer == "noteligible" ? "NotEligible" : null;
        }

        /// <summary>
        /// "OK" when the application is stored (201), "NOTOK" when already applied (400), else null.
        /// </summary>
        public async Task<string> GetChekAndApplyAsync(string reftrg)
        {
            var status = await ApiCall.GetStatusAsync("trgapply/?reftrg=" + Uri.EscapeDataString(reftrg ?? ""));
            return status == HttpStatusCode.Created ? "OK" : status == HttpStatusCode.BadRequest ? "NOTOK" : null;
        }
    }
}
