using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using evdedex.Models;

namespace evdedex.Services
{
    public class GPFService
    {
        /// <summary>
        /// The financial years of the signed-in member's GPF account.
        /// </summary>
        public Task<List<gpfyear>> GetGpfyearAsync()
        {
            return ApiCall.GetAsync<List<gpfyear>>("gpfyear/");
        }

        public Task<List<GpfModel>> GetGPFAsync(string fyear)
        {
            return ApiCall.GetAsync<List<GpfModel>>("gpf/?fyear=" + Uri.EscapeDataString(fyear));
        }
    }
}
