using System.Collections.Generic;
using System.Threading.Tasks;
using evdedex.Models;

namespace evdedex.Services
{
    public class NewsService
    {
        /// <summary>
        /// The important links, in the order the home's tiles read them.
        /// </summary>
        public Task<List<ButtonLinks>> GetButtonLinks()
        {
            return ApiCall.GetAsync<List<ButtonLinks>>("buttonlinks/");
        }

        /// <summary>
        /// The carousel's images; the first row's text1 is the latest news.
        /// </summary>
        public Task<List<NewsImage>> GetNewsimageAsync()
        {
            return ApiCall.GetAsync<List<NewsImage>>("newsimage/");
        }

        public Task<List<NewsMore>> GetOneNewsMoreAsync()
        {
            return ApiCall.GetAsync<List<NewsMore>>("newsmore/");
        }
    }
}
