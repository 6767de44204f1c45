/*
 * Binds the page to a WomenHarasViewModelAdmin built with this page's Navigation, and when a row
 * of the womenlist list is tapped, pushes a WSHarasmentPage for that row's uidn and mobno.
 */
using evdedex.Models;
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    /// <summary>
    /// The members who have sent harassment reports, for the admin.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WomenHarasAdminPage : ContentPage
    {
        public WomenHarasAdminPage()
        {
            InitializeComponent();
            BindingContext = new WomenHarasViewModelAdmin(Navigation);
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            // Clearing the selection lets the same row be tapped again; it also raises
            // ItemSelected a second time with a null item, which the check below ignores.
            womenlist.SelectedItem = null;
            var item = args.SelectedItem as WomenListAdmin;
            if (item == null)
            {
                return;
            }
            await Navigation.PushAsync(new WSHarasmentPage(item.uidn, item.mobno));
        }
    }
}
