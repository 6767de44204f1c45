/*
 * Fetches the signed-in member's pay for one month; ApiCall attaches the bearer token and returns
 * null on 401 or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using evdedex.Models;

namespace evdedex.Services
{
    public class SalaryService
    {
        /// <summary>
        /// The signed-in member's pay of the month.
        /// </summary>
        public Task<List<Salary>> GetSalaryAsync(string month, string year)
        {
            // Uri.EscapeDataString throws on null, so month and year must be non-null here.
            return ApiCall.GetAsync<List<Salary>>("salary/?month=" + Uri.EscapeDataString(month) + "&year=" + Uri.EscapeDataString(year));
        }
    }
}
