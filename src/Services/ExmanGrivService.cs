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
    }
}
