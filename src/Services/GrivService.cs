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
    }
}
