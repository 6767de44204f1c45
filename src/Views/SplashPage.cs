/*
 * Shows a white page with no navigation bar and a centred logo. After a fixed wait, it replaces
 * the app's main page with a NavigationPage rooted at NewsDisplay.
 */
using Xamarin.Forms;
using System;
using System.Threading.Tasks;
namespace evdedex.Views
{
	public class SplashPage : ContentPage
	{
        public SplashPage()
        {
            this.BackgroundColor = Color.White;
                NavigationPage.SetHasNavigationBar(this, false);

                var layout = new StackLayout();
                    layout.Children.Add(new Image
                    {
                        Source = "SSBlogo.png",
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Center
                    });

                this.Content = layout;
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The 8000 ms wait runs after the page appears. Setting MainPage then swaps out the
            // whole page stack, so the user cannot navigate back to this page.
            await Task.Delay(8000);
            Application.Current.MainPage = new NavigationPage(new NewsDisplay());
        }
    }
}
