using System.Collections.Generic;
using System.Threading.Tasks;
using evdedex.Models;

namespace evdedex.Services
{
    public class AboutPageService
    {
        /// <summary>
        /// The dashboard's counts of what the server holds.
        /// </summary>
        public Task<List<TotalCount>> GetTotalCount()
        {
            return ApiCall.GetAsync<List<TotalCount>>("totalcount/");
        }
    }
}
