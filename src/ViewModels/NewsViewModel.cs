/*
 * Drives a news screen: a carousel of image URLs with a headline, a set of button links, recent
 * tweets from one account and a page feed. Construction starts the image load and the tweet load
 * on the thread pool. Image URLs and the headline are cached in Settings.NewsImageUrls and in
 * Application.Current.Properties["NewsTop"], so later loads reuse them and only the refresh
 * commands refetch. IsBusy tracks an image load and IsBusy2 a pull-to-refresh. ObservedAsync turns
 * a failed image load into an alert instead of leaving the busy state set.
 */
using evdedex.Models;
using evdedex.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using evdedex.Helpers;
using LinqToTwitter.OAuth;
using LinqToTwitter;
using System.Linq;
using System.ComponentModel;
using Plugin.Connectivity;
using System.Runtime.CompilerServices;

namespace evdedex.ViewModels
{
    public class NewsViewModel : INotifyPropertyChanged
    {
        NewsService newsService;
        #region NEW NEWS/NEWS_GIRAMI WHOLE CODES
        #region COUNT_NEWS_IMAGE
        public int countImagefinal { get; set; }
        List<NewsOne> _newsone;
        public List<NewsOne> Newsone
        {
            get { return _newsone; }
            set
            { _newsone = value; OnPropertyChanged("Newsone"); }
        }
        #endregion
        #region NEWS BOTTOM TEXT
        string news;
        public string NewsTop
        {
            get { return news;  }
            set { news = value; OnPropertyChanged("NewsTop"); }
        }
        #endregion
        #region DISPLAY_IMAGE_IN_CAROUSEL
        bool _isBusy;
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }
        bool _isBusy2;
        public bool IsBusy2
        {
            get
            {
                return _isBusy2;
            }
            set
            {
                _isBusy2 = value;
                OnPropertyChanged("IsBusy2");
            }
        }
        
        //list of image urls to display in ScrollView
        List<Imageurl> _imageurl;
        public List<Imageurl> LandImage
        {
            get { return _imageurl; }
            set
            { _imageurl = value; OnPropertyChanged("LandImage"); }
        }
        //List of news images from the web service
        List<NewsImage> _newsimageurl;
        public List<NewsImage> NewsImage
        {
            get { return _newsimageurl; }
            set
            { _newsimageurl = value; OnPropertyChanged("NewsImage"); }
        }

        List<ButtonLinks> _buttonlink;
        public List<ButtonLinks> ButtonLinksVM
        {
            get { return _buttonlink; }
            set
            { _buttonlink = value; OnPropertyChanged("ButtonLinksVM"); }
        }
        public NewsViewModel()
        {
            IsBusy2 = false;
            // Only the image load goes through ObservedAsync. Exceptions from the tweet load stay
            // inside its discarded task.
            Task.Run(async () => await ObservedAsync(InitializeImageUrlAsync()));
            Task.Run(async () => await InitTweetsAsync());
        }

        // A load that fails ends the busy state and tells the member, who can pull to refresh.
        async Task ObservedAsync(Task load)
        {
            try
            {
                // Taking an already started Task lets the caller begin the load while only this
                // wrapper observes it. The exception is swallowed and not rethrown, so callers
                // such as the refresh commands always continue past their await.
                await load;
            }
            catch (Exception)
            {
                IsBusy = false;
                // DisplayAlert has to run on the UI thread, while this code may be running on a
                // thread-pool thread started by Task.Run.
                Device.BeginInvokeOnMainThread(async () => await Application.Current.MainPage.DisplayAlert("Alert", "News could not be loaded, pull down to refresh.", "OK"));
            }
        }

        async Task InitializeImageUrlAsync()
        {
            IsBusy = true;
            newsService = new NewsService();
            // The cache counts only when both parts exist: at least one stored URL and a stored
            // headline. Button links are fetched from the service in both branches.
            if (Settings.NewsImageUrls.Count > 0 && Application.Current.Properties.ContainsKey("NewsTop"))
            {
                ButtonLinksVM = await newsService.GetButtonLinks();
                Img_Url = Settings.NewsImageUrls;
                NewsTop = Convert.ToString(Application.Current.Properties["NewsTop"]);
            }
            else
            {
                ButtonLinksVM = await newsService.GetButtonLinks();
                NewsImage = await newsService.GetNewsimageAsync();
                // A null or empty image list leaves Img_Url and NewsTop unset and writes nothing
                // to the cache. The next load therefore takes this fetching branch again.
                if (NewsImage == null || NewsImage.Count == 0)
                {
                    IsBusy = false;
                    return;
                }

                // Only Image_Path is kept, in service order. For example, three rows give three
                // URLs, and row 0 also supplies the headline.
                List<string> urls = new List<string>();
                for (int nn = 0; nn < NewsImage.Count; nn++)
                {
                    urls.Add(NewsImage[nn].Image_Path);
                }
                Settings.NewsImageUrls = urls;                
                Img_Url = Settings.NewsImageUrls;
                NewsTop = NewsImage[0].text1; // fetching 1st row of admin table.
                // news is the backing field of NewsTop, so this stores the headline that was just
                // set.
                Application.Current.Properties["NewsTop"] = news;
            }
            IsBusy = false;
        }
        //Refresh Command
        async Task InitializeImageUrlRefreshAsync()
        {
            IsBusy = true;
            newsService = new NewsService();
            // This branch uses NewsImage without a null or empty check. A null result throws at
            // Count, and an empty one throws at NewsImage[0]; ObservedAsync then reports the
            // failure.
            if (Settings.NewsImageUrls.Count > 0 && Application.Current.Properties.ContainsKey("NewsTop"))
            {
                Settings.NewsImageUrls.Clear();
                NewsImage = await newsService.GetNewsimageAsync();

                List<string> urls = new List<string>();
                for (int nn = 0; nn < NewsImage.Count; nn++)
                {
                    urls.Add(NewsImage[nn].Image_Path);
                }
                Settings.NewsImageUrls = urls;
                Img_Url = Settings.NewsImageUrls;

                // The key is removed first because Add throws when the key is already present.
                Application.Current.Properties.Remove("NewsTop");
                NewsTop = NewsImage[0].text1; // fetching 1st row of admin table.
                Application.Current.Properties.Add("NewsTop", news);
            }
            else
            {
                // Nothing is cached yet, as after a failed first load: load it now.
                await InitializeImageUrlAsync();
            }
            // Set again after the fallback so the flag ends false, even though
            // InitializeImageUrlAsync also manages it.
            IsBusy = false;
        }
        /// <summary>
        /// Both refresh commands build the same Command. IsBusy2 is always cleared afterwards
        /// because ObservedAsync returns normally even when the refresh fails.
        /// </summary>
        public ICommand RefreshCommand
        {
            get { return new Command(async () => { IsBusy2 = true; await ObservedAsync(InitializeImageUrlRefreshAsync()); IsBusy2 = false; }); }
        }
        public ICommand RefreshCommand2
        {
            get { return new Command(async () => { IsBusy2 = true; await ObservedAsync(InitializeImageUrlRefreshAsync()); IsBusy2 = false; }); }
        }
        
        public List<String> Img_Url
        {
            get { return img_url; }
            set { img_url = value; OnPropertyChanged("Img_Url"); }
        }
        List<String> img_url;
        #endregion
        #region TWEETS
        public List<Tweet> Tweets
        {
            get
            {
                return _tweets;
            }
            set
            {
                // This is a reference comparison. Assigning the same list instance raises no
                // PropertyChanged, while a new list with equal contents does.
                if (_tweets == value)
                    return;
                _tweets = value;
                OnPropertyChanged("Tweets");
            }
        }
        List<Tweet> _tweets;
        public async Task InitTweetsAsync()
        {
            //Twitter Settings
            var auth = new ApplicationOnlyAuthorizer
            {
                CredentialStore = new InMemoryCredentialStore
                {
                    ConsumerKey = "YOUR_TWITTER_CONSUMER_KEY",
                    ConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET"
                }
            };
            await auth.AuthorizeAsync();
            var twitterCtx = new TwitterContext(auth);
            // After application-only authorization, asks for the user timeline of one fixed
            // account, limited to five statuses.
            List<Status> publicTweets = await (from tweet in twitterCtx.Status
                                               where tweet.Type == StatusType.User &&
                                                     tweet.ScreenName == "ExampleNewsDesk" &&
                                                     tweet.Count == 5
                                               select tweet).ToListAsync();

            // MediaUrl takes the URL of the first media entity, or null when the status has no
            // entities or no media.
            Tweets = publicTweets.Select(tweet => new Tweet
            {
                StatusID = tweet.StatusID,
                ScreenName = tweet.User.ScreenNameResponse,
                Text = tweet.Text,
                ImageUrl = tweet.User.ProfileImageUrl,
                MediaUrl = tweet.Entities?.MediaEntities?.FirstOrDefault()?.MediaUrl
            }).ToList();
        }
        #endregion

        #region FacebookMSG
        string message;
        public string Message
        {
            get { return message; }
            set
            {
                message = value;
                OnPropertyChanged("Message");
            }
        }
        List<FacebookModel> _facebok;
        public List<FacebookModel> FacebookLi
        {
            get { return _facebok; }
            set
            {
                _facebok = value;
                OnPropertyChanged("FacebookLi");
            }
        }

        /// <summary>
        /// Shape for Newtonsoft.Json to fill from the data array of the feed response.
        /// </summary>
        public class FacebookFeed
        {
            public List<FacebookModel> data
            {
                get; set;
            }
        }
        FacebookFeed _facebok2;
        /// <summary>
        /// Returns null on every path. A parsed feed reaches the view only through FacebookLi2, and
        /// nothing happens when offline.
        /// </summary>
        private async Task<FacebookFeed> FacebkmsgsAsync()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "application/json");
                client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (Windows NT 6.2; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");
                HttpResponseMessage response = await client.GetAsync("https://graph.facebook.com/ExampleNewsPage/feed?limit=3&access_token=YOUR_FACEBOOK_ACCESS_TOKEN");
                // GetAsync buffers the body by default, so the content is still readable after the
                // client is disposed.
                client.Dispose();
                // Every status except 400 is parsed, including other error codes. A JSON body of
                // null leaves FacebookLi2 null and sets the busy message.
                if (response.StatusCode != System.Net.HttpStatusCode.BadRequest) //Anything other than 400 Bad Request is read
                {
                    string json = await response.Content.ReadAsStringAsync();
                    FacebookLi2 = JsonConvert.DeserializeObject<FacebookFeed>(json);
                    if (FacebookLi2 == null)
                    {
                        Message = "Oops. Busy...";
                        return null;
                    }
                }
                
            }
            return null;
            
        }
        public FacebookFeed FacebookLi2
        {
            get { return _facebok2; }
            set
            {
                _facebok2= value;
                OnPropertyChanged("FacebookLi2");
            }
        }
        #endregion

        #region ChangePassword
        #region END
        public ICommand CapchaCommand
        {
            get { return new Command(async () =>
            {
                newsService = new NewsService();
            }
            ); }
        }
        #endregion

        #endregion
        #endregion
        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
