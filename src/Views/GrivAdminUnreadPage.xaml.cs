/*
 * Lists GrivNameListAdmin rows bound to GrivAdminUnreadViewModel and opens GrievanceDisplay for a
 * tapped row, using the same argument order as GrivAdminListPage.
 */
using evdedex.Models;
using evdedex.ViewModels;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GrivAdminUnreadPage : ContentPage
    {
        GrivAdminUnreadViewModel _grivadminUnread;
        public GrivAdminUnreadPage()
        {
            InitializeComponent();
            BindingContext = _grivadminUnread = new GrivAdminUnreadViewModel();
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            // Clearing the selection first re-fires the handler with null, which the check below
            // catches, so a row can be reopened after returning.
            unreadgrivlistforAdmin.SelectedItem = null;
            var item = args.SelectedItem as GrivNameListAdmin;
            if (item == null)
            {
                return;
            }

            await Navigation.PushAsync(new GrievanceDisplay(item.uidn, item.utype, item.punit, item.rank1));
        }
    }
}
