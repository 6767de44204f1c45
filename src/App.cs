/*
 * Starts the app on a splash page hosted in a navigation stack.
 */
using evdedex.Views;
using Xamarin.Forms;

namespace evdedex
{
    public class App : Application
    {
        public App()
        {
            MainPage = new NavigationPage(new SplashPage());
        }
    }
}
