/*
 * Code-behind for a news page that shows an embedded Facebook timeline, two auto-advancing
 * carousels, and a set of link tiles and buttons. The constructor checks connectivity once. Only
 * when online does it build a NewsViewModel, bind it and start a timer that cycles both carousels.
 * Most handlers check connectivity again at tap time, then either pass a URL to Device.OpenUri or
 * push another page on the navigation stack. Each link tile reads its URL from a fixed slot in the
 * view model's ButtonLinksVM list, so the order of that list must match the tiles.
 */
using System;
using evdedex.Models;
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsDisplay : ContentPage
    {
        /// <summary>
        /// Assigned only in the constructor. If the page is built offline, it stays null for the
        /// page's lifetime, and every tile that reads ButtonLinksVM keeps showing the alert even
        /// after the connection returns.
        /// </summary>
        private NewsViewModel newsView;

        public NewsDisplay()
        {
            InitializeComponent();
            // The inline HTML is set before the connectivity check, so the web view gets it
            // whether online or offline; the iframe is 340 px wide and 800 px tall.
            webviewfacebook.Source = new HtmlWebViewSource
            {
                Html = "<html>\n            <head>\n            \n            </head>\n            <body>\n            <iframe src=\"https://www.facebook.com/plugins/page.php?href=https%3A%2F%2Fwww.facebook.com%2FSSBMHA&tabs=timeline&width=340&height=500&small_header=true&adapt_container_width=true&hide_cover=false&show_facepile=false&appId\" width=\"340\" height=\"800\" style=\"border:none;overflow:hidden\" scrolling=\"no\" frameborder=\"0\" allowTransparency=\"true\" allow=\"encrypted-media\"></iframe>\n            </body>\n            </html>"
            };
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                // The view model and binding context are created only when online, so offline
                // newsView stays null and the link tiles below show the no-connection alert.
                newsView = new NewsViewModel();
                BindingContext = newsView;

                // Returning true keeps this five-second timer repeating. Each tick moves both
                // carousels forward by one and wraps at five, e.g. positions 3, 4, 0, 1, so only
                // the first five items are ever reached.
                Device.StartTimer(TimeSpan.FromSeconds(5), () =>
                {
                    tweeterfeed.Position = (tweeterfeed.Position + 1) % 5;
                    NewsCarousel.Position = (NewsCarousel.Position + 1) % 5;
                    return true;
                });
            }

        }

        async void Handle_Clicked_1(object sender, EventArgs args)
        {
            // The button's CommandParameter is turned into text and parsed by new Uri, which
            // throws UriFormatException if the text is not an absolute URI; this parse only runs
            // after the connectivity check passes.
            string url = ((Button)sender).CommandParameter.ToString();
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                Device.OpenUri(new Uri(url));
            }
        }
        async void image_click(object sender, EventArgs e)
        {
            // The cast requires this handler to be attached to a TapGestureRecognizer, whose
            // CommandParameter arrives here as Parameter.
            var tapgesture = (TappedEventArgs)e;
            string url = tapgesture.Parameter.ToString();

            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                Device.OpenUri(new Uri(url));
            }
        }

        async void MoreNews_Click(object sender, EventArgs e)
        {
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                // Pushed only when online; offline, the user stays on this page after the alert.
                await Navigation.PushAsync(new NewsMoreView());

            }
        }

        async void Seemore_Click(object sender, EventArgs e)
        {
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {

                await Navigation.PushAsync(new FacebookPage());

            }
        }

        /// <summary>
        /// Link tiles read fixed slots of ButtonLinksVM: 0 here, 1 ZALVADORWeb, 2 Cpc, 3 NSDC, 4
        /// EvdeDex, 5 Twit, 6 Facebook, 7 VehIndt. The highest slot is 7, so every tile works only
        /// when the list has at least eight entries.
        /// </summary>
        async void NSDLink_Tapped(object sender, EventArgs e)
        {
            // The null-conditional check covers a page built offline, where newsView was never
            // created, as well as a null list; both cases show the same no-connection text.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected || newsView?.ButtonLinksVM == null)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                Device.OpenUri(new Uri(newsView.ButtonLinksVM[0].link));

            }
        }
        async void ZALVADORWeb_Tapped(object sender, EventArgs e)
        {
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected || newsView?.ButtonLinksVM == null)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                Device.OpenUri(new Uri(newsView.ButtonLinksVM[1].link));

            }
        }
        /// <summary>
        /// Unlike the link tiles, this handler and the login and registration handlers below push
        /// their pages without any connectivity check.
        /// </summary>
        async void Exman_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ExmanGrivSubmit());
        }
        async void Cpc_Tapped(object sender, EventArgs e)
        {
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected || newsView?.ButtonLinksVM == null)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                Device.OpenUri(new Uri(newsView.ButtonLinksVM[2].link));

            }
        }
        async void NSDC_Tapped(object sender, EventArgs e)
        {
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected || newsView?.ButtonLinksVM == null)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                Device.OpenUri(new Uri(newsView.ButtonLinksVM[3].link));

            }
        }
        async void EvdeDex_Tapped(object sender, EventArgs e)
        {
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected || newsView?.ButtonLinksVM == null)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                Device.OpenUri(new Uri(newsView.ButtonLinksVM[4].link));

            }

        }
        async void VehIndt_Tapped(object sender, EventArgs e)
        {
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected || newsView?.ButtonLinksVM == null)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                // Index 7 holds the Vehicle Indent link.
                Device.OpenUri(new Uri(newsView.ButtonLinksVM[7].link));

            }
        }
        async void Handle_Clicked(object sender, EventArgs e)
        {
            // Same navigation as Logi_Clk; each handler can be wired to a different control.
            await Navigation.PushAsync(new LoginPage());

        }
        async void Logi_Clk(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new LoginPage());
        }
        async void Register_Clk(object sender, EventArgs e)
        {
            // Same navigation as Register_Click.
            await Navigation.PushAsync(new GenerateOTP());

        }
        async void Register_Click(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new GenerateOTP());
        }
        async void Twit_Click(object sender, EventArgs e)
        {
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected || newsView?.ButtonLinksVM == null)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                // Slot 5 of ButtonLinksVM; it uses the same null and connectivity guard as the
                // other link tiles.
                Device.OpenUri(new Uri(newsView.ButtonLinksVM[5].link));

            }
        }
        async void Facebook_Clicked(object sender, EventArgs e)
        {
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected || newsView?.ButtonLinksVM == null)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                // Slot 6 of ButtonLinksVM; it is unrelated to the embedded timeline set up in the
                // constructor.
                Device.OpenUri(new Uri(newsView.ButtonLinksVM[6].link));

            }
        }


    }
}
