/*
 * Offers awaitable pauses of one and fifteen seconds, each a plain Task.Delay without
 * cancellation.
 */
using System;
using System.Threading.Tasks;

namespace evdedex.Services
{
    public class delayTask
    {
        public async Task delayTaskTest()
        {
            await Task.Delay(1000);
        }

        public async Task delayTaskTest15()
        {
            await Task.Delay(15000);
        }
    }
}
