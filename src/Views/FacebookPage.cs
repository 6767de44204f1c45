using evdedex.Services;
using Xamarin.Forms;

namespace evdedex.Views
{
    /// <summary>
    /// Shows the Facebook link of the important links ([6]) in a WebView.
    /// </summary>
    public class FacebookPage : ContentPage
    {
        readonly WebView webview = new WebView();

        public FacebookPage()
        {
            Title = "Facebook";
            Content = webview;
            LoadLink();
        }

        async void LoadLink()
        {
            var links = await new NewsService().GetButtonLinks();
            webview.Source = links[6].link;
        }
    }
}
