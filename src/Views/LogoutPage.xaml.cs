/*
 * Logout screen whose XAML binds to its own new LoginViewModel, kept in a field for the page's
 * lifetime.
 */
using evdedex.ViewModels;
using evdedex.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogoutPage : ContentPage
    {
        LoginViewModel vmlogout;
        public LogoutPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so bindings in the loaded XAML resolve against this
            // view model.
            this.BindingContext = vmlogout = new LoginViewModel();
        }
    }
}
