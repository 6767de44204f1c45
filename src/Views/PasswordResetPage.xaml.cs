/*
 * Builds the password reset page and binds it to a new PasswordResetViewModel.
 */
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswordResetPage : ContentPage
    {
        public PasswordResetPage()
        {
            InitializeComponent();
            BindingContext = new PasswordResetViewModel();
        }
    }
}
