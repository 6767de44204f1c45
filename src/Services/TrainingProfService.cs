/*
 * Three parameterless GETs for the signed-in member's training record, postings and APAR grades.
 * The member is identified only by the bearer token that ApiCall attaches, and each call gives
 * null on 401 or a body of [].
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using evdedex.Models;

namespace evdedex.Services
{
    /// <summary>
    /// The signed-in member's training, postings and APAR grades.
    /// </summary>
    public class TrainingProfService
    {
        public Task<List<Trainingprof>> GetTrgProfAsync()
        {
            return ApiCall.GetAsync<List<Trainingprof>>("trgprof/");
        }

        public Task<List<Posting>> GetPostingAsync()
        {
            return ApiCall.GetAsync<List<Posting>>("posting/");
        }

        public Task<List<Apapr>> GetAparAsync()
        {
            return ApiCall.GetAsync<List<Apapr>>("apar/");
        }
    }
}
