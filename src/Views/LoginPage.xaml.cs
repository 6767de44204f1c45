/*
 * The sign-in page binds to LoginViewModel, which does the sign-in work, and pushes
 * PasswordResetPage onto the navigation stack when the user asks to reset a password.
 */
using System;
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
            BindingContext = new LoginViewModel();
        }

        async void ForgotPassword_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new PasswordResetPage());
        }
    }
}
