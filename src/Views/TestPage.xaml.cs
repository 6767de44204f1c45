/*
 * Page with an overlay that starts hidden. One button shows it and the other hides it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestPage : ContentPage
    {
        public TestPage()
        {
            InitializeComponent();
            // Set after InitializeComponent, because the overlay element exists only once the XAML
            // has loaded.
            overlay.IsVisible = false;
        }

        void Handle_Clicked(object sender, System.EventArgs e)
        {
            overlay.IsVisible = true;
        }

        void Handle_Clicked_1(object sender, System.EventArgs e)
        {
            overlay.IsVisible = false;
        }
    }

}
