using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using evdedex.Models;

namespace evdedex.Services
{
    /// <summary>
    /// Ummeed: categories, grievances, vigilance and harassment reports, status, circulars,
    /// suggestions and feedback of the signed-in member.
    /// </summary>
    public class GrivService
    {
        public Task<List<UmmedCategory>> GetUmmedCategoryAsync()
        {
            return ApiCall.GetAsync<List<UmmedCategory>>("ummedcategory/");
        }

        /// <summary>
        /// maleFemale is "Pass" for a female member.
        /// </summary>
        public Task<List<MaleFemale>> GetMaleFemaleAsync()
        {
            return ApiCall.GetAsync<List<MaleFemale>>("malefemale/");
        }

        public Task<List<GrivCategory>> GetGrivCategorykAsync()
        {
            return ApiCall.GetAsync<List<GrivCategory>>("grivcategory/");
        }

        public Task<string> PostGrivSaveDirectAsync(SaveGrivDirect griv)
        {
            return ApiCall.PostAsync("grivsave/", griv);
        }

        public Task<string> PostVigilSaveAsync(VigilSave vigil)
        {
            return ApiCall.PostAsync("vigilsave/", vigil);
        }

        public Task<string> PostWomenSaveAsync(WmenHaras report)
        {
            return ApiCall.PostAsync("womensave/", report);
        }

        /// <summary>
        /// The member's grievances with each reply and forward on them.
        /// </summary>
        public Task<List<GrivDetails>> GetOwnGrivAsync()
        {
            return ApiCall.GetAsync<List<GrivDetails>>("owngriv/");
        }

        /// <summary>
        /// The member's harassment reports with the replies.
        /// </summary>
        public Task<List<WomenHarasDisplay>> GetOwnWomenHarasAsync()
        {
            return ApiCall.GetAsync<List<WomenHarasDisplay>>("ownwomen/");
        }

        public Task<List<NotificationModel>> GetNotificationAsync()
        {
            return ApiCall.GetAsync<List<NotificationModel>>("notification/");
        }

        public Task<List<SuggsTopic>> GetSuggsTopicAsync()
        {
            return ApiCall.GetAsync<List<SuggsTopic>>("suggtopic/");
        }

        public Task<string> PostSuggsSaveAsync(SuggsSave suggestion)
        {
            return ApiCall.PostAsync("suggsave/", suggestion);
        }

        public Task<string> PostFeedbackAsync(object feedback)
        {
            return ApiCall.PostAsync("feedbacksave/", feedback);
        }

        /// <summary>
        /// The members whose grievances are addressed to the signed-in officer.
        /// </summary>
        public Task<List<GrivNameList>> GetGrivToMeAsync()
        {
            return ApiCall.GetAsync<List<GrivNameList>>("grivtome/");
        }

        /// <summary>
        /// The complainant's grievances with every reply and forward on them.
        /// </summary>
        public Task<List<GrivDetails>> GetGrivDetailsAsync(string uid)
        {
            return ApiCall.GetAsync<List<GrivDetails>>("grivdetails/?uid=" + Uri.EscapeDataString(uid));
        }

        /// <summary>
        /// A reply, forward or resolution of a grievance.
        /// </summary>
        public Task<string> PostGrievanceSaveAsync(GrievanceSave action)
        {
            return ApiCall.PostAsync("grivaction/", action);
        }

        public Task<List<SearchOfficerforGriv>> GetSearchOfficerAsync(string text)
        {
            return ApiCall.GetAsync<List<SearchOfficerforGriv>>("searchofficer/?text=" + Uri.EscapeDataString(text));
        }

        public Task<List<GrivSumma>> GetGrivSummasAsync()
        {
            return ApiCall.GetAsync<List<GrivSumma>>("grivsummary/");
        }

        public Task<List<GrivSearch>> GetGrivSearchAsync(string text)
        {
            return ApiCall.GetAsync<List<GrivSearch>>("grivsearch/?text=" + Uri.EscapeDataString(text));
        }

        public Task<List<GrivMonthWise>> GetGrivMonthWiseAsync(string year)
        {
            return ApiCall.GetAsync<List<GrivMonthWise>>("grivmonthwise/?year=" + Uri.EscapeDataString(year));
        }

        public Task<List<GrivNameListAdmin>> GetAdminGrivMonthAsync(string flag, string month, string year)
        {
            return ApiCall.GetAsync<List<GrivNameListAdmin>>("grivadminmonth/?flag=" + Uri.EscapeDataString(flag ?? "") + "&month=" + Uri.EscapeDataString(month ?? "") + "&year=" + Uri.EscapeDataString(year ?? ""));
        }

        /// <summary>
        /// The complainants whose grievances nobody has answered yet.
        /// </summary>
        public Task<List<GrivNameListAdmin>> GetUnreadAdminGrivAsync()
        {
            return ApiCall.GetAsync<List<GrivNameListAdmin>>("grivunread/");
        }

        public Task<string> GetRefreshPendingGrivListAsync()
        {
            return ApiCall.GetAsync<string>("grivpendingrefresh/");
        }

        /// <summary>
        /// The officers with their count of unresolved grievances.
        /// </summary>
        public Task<List<GrivPendingOfficer>> GetPendingGrivListAsync()
        {
            return ApiCall.GetAsync<List<GrivPendingOfficer>>("grivpending/");
        }

        public Task<List<GrivNameList>> GetGrivForUnitHeadAsync(string uid)
        {
            return ApiCall.GetAsync<List<GrivNameList>>("grivforunithead/?uid=" + Uri.EscapeDataString(uid ?? ""));
        }
    }
}
