/*
 * Acts as a hub for grievance views. GrivSummaryViewModel supplies the bound data. Three tap
 * handlers open the month-wise, unread and pending-officer pages, and a list selection opens
 * GrievanceDisplay for one GrivSearch item. Each tap handler checks CrossConnectivity first and
 * shows the same alert instead of navigating when offline. The list selection skips that check.
 */
using evdedex.Models;
using evdedex.ViewModels;
using Plugin.Connectivity;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GrievanceSummary : ContentPage
    {
        GrivSummaryViewModel griv_vm;
        public GrievanceSummary()
        {
            InitializeComponent();
            BindingContext = griv_vm = new GrivSummaryViewModel();
        }

        private async void Handle_Tapped(object sender, EventArgs e)
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                await Navigation.PushAsync(new GrievanceMonthWise());
            }
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            // Clearing the selection re-raises this event with a null item, which returns at the
            // check below, and lets the same row be tapped again.
            grivSearch.SelectedItem = null;
            var item = args.SelectedItem as GrivSearch;
            if (item == null)
            {
                return;
            }
             // Passes uidn, utype, punit and rank1 in the same order as the admin list pages.
             await Navigation.PushAsync(new GrievanceDisplay(item.uidn, item.utype, item.punit, item.rank1));
        }
        /// <summary>
        /// Opens GrivAdminUnreadPage, whose list also leads to GrievanceDisplay.
        /// </summary>
        private async void notreplied_Tapped(object sender, EventArgs e)
        {

            if (!CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                await Navigation.PushAsync(new GrivAdminUnreadPage());

            }
        }

        /// <summary>
        /// Opens GrivPendingOffiPage, the first step of the officer drill-down that ends in
        /// GrivForUnitHeadPage.
        /// </summary>
        private async void Pending_Tapped(object sender, EventArgs e)
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                await Navigation.PushAsync(new GrivPendingOffiPage());

            }

        }
    }
}
