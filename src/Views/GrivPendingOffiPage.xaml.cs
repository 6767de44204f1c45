/*
 * Lists GrivPendingOfficer rows from a GrivPendVeiwModel built without an offUID, and opens
 * GrivForUnitHeadPage for a tapped officer.
 */
using evdedex.Models;
using evdedex.ViewModels;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GrivPendingOffiPage : ContentPage
    {
        GrivPendVeiwModel _pendinggriv;
        public GrivPendingOffiPage()
        {
            InitializeComponent();
            BindingContext = _pendinggriv = new GrivPendVeiwModel();
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var item = args.SelectedItem as GrivPendingOfficer;
            if (item == null)
            {
                return;
            }

            // UID_ is passed on and stored as offUID on that page's view model.
            await Navigation.PushAsync(new GrivForUnitHeadPage(item.UID_));
        }
    }
}
