using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    /// <summary>
    /// One member's harassment reports and replies; choosing a report opens the reply panel.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WSHarasmentPage : ContentPage
    {
        WSHarasmentViewModel harasvm;

        public WSHarasmentPage(string uid, string mobile)
        {
            InitializeComponent();
            BindingContext = harasvm = new WSHarasmentViewModel(Navigation);
            harasvm.SenderMobile = mobile;
            harasvm.Senderuid = uid;
        }

        void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            harasvm.ShowHideOverlay = args.SelectedItem != null;
        }
    }
}
