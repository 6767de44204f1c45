/*
 * Drives the sign-in screen: it fetches a captcha image, checks the typed credentials and, on
 * success, swaps the app's main page for the menu. CaptchaAsync asks LogInClass for a captcha and
 * then decodes the base64 text it reads from Settings.CaptchIMG. LoginCommand sends the user id,
 * password, typed captcha and Settings.CaptchaCode, then branches on the returned token. After any
 * failed sign-in a fresh captcha is loaded.
 */
using evdedex.Helpers;
using evdedex.Services;
using evdedex.Views;
using Plugin.Connectivity;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace evdedex.ViewModels
{
    /// <summary>
    /// Sign in with user id, password and the server's captcha; on success the menu is shown.
    /// </summary>
    public class LoginViewModel : INotifyPropertyChanged
    {
        private readonly LogInClass _login = new LogInClass();
        private string _message;
        private ImageSource _captchaImage;

        public LoginViewModel()
        {
            // The first captcha is requested in the background and is not awaited, so the image
            // appears once the request finishes.
            Task.Run(async () => await CaptchaAsync());
        }

        public string UserName { get; set; }
        public string Password { get; set; }
        public string CaptchaText { get; set; }

        public ImageSource CaptchaImage
        {
            get { return _captchaImage; }
            set
            {
                _captchaImage = value;
                OnPropertyChanged("CaptchaImage");
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        private async Task CaptchaAsync()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                await _login.GetCaptchaFmServer();
                // Settings.CaptchIMG is read only after the server call has been awaited, and it
                // must hold valid base64 text, or Convert.FromBase64String throws.
                var image = Convert.FromBase64String(Settings.CaptchIMG);
                // The bytes are decoded once, and the factory wraps them in a new MemoryStream
                // each time the image source opens a stream.
                CaptchaImage = ImageSource.FromStream(() => new MemoryStream(image));
            }
        }

        public ICommand CaptchaCommand
        {
            get { return new Command(async () => await CaptchaAsync()); }
        }

        public ICommand LoginCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Input is checked before connectivity, so a blank field is reported even when
                    // offline.
                    if (string.IsNullOrWhiteSpace(UserName) || string.IsNullOrWhiteSpace(Password) || string.IsNullOrWhiteSpace(CaptchaText))
                    {
                        Message = "Enter User ID, Password and Captcha.";
                        return;
                    }
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        Message = "There is no internet connection, please try again later.";
                        return;
                    }
                    Message = "Please wait...";
                    // Settings.CaptchaCode goes with the captcha image that was last shown, so the
                    // typed text is checked against that image.
                    var token = await _login.LoginAsync(UserName, Password, CaptchaText, Settings.CaptchaCode);
                    // The "Captcha Error" text is tested before the empty check, because it is a
                    // non-empty reply that must not be stored as a token.
                    if (token == "Captcha Error")
                    {
                        Message = "Wrong Captcha. Try again.";
                        // A new captcha replaces the one that failed.
                        await CaptchaAsync();
                    }
                    else if (string.IsNullOrEmpty(token))
                    {
                        Message = "Wrong User ID or Password.";
                        await CaptchaAsync();
                    }
                    else
                    {
                        // The token is saved before GetloginsessAsync runs and is also passed to
                        // it.
                        Settings.AccessToken = token;
                        await _login.GetloginsessAsync(token);
                        Message = "";
                        // Replacing MainPage with a new NavigationPage drops the sign-in page, so
                        // Back cannot return to it.
                        Application.Current.MainPage = new NavigationPage(new MenuPage());
                    }
                });
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
