/*
 * Lists GrivNameList rows bound to a GrivPendVeiwModel whose offUID is given at construction, and
 * opens GrievanceDisplay for a tapped row.
 */
using evdedex.Models;
using evdedex.ViewModels;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GrivForUnitHeadPage : ContentPage
    {
        GrivPendVeiwModel _grivpendig;
        public GrivForUnitHeadPage(string offuid)
        {
            InitializeComponent();
            BindingContext = _grivpendig =  new GrivPendVeiwModel();
            // offUID is assigned only after the view model is built and bound. Its value is the
            // UID_ of the officer tapped in GrivPendingOffiPage.
            _grivpendig.offUID = offuid;
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            unreadgrivlistforAdmin.SelectedItem = null;
            var item = args.SelectedItem as GrivNameList;
            if (item == null)
            {
                return;
            }

            // The second argument here is uname, where the other list pages pass utype.
            await Navigation.PushAsync(new GrievanceDisplay(item.uidn, item.uname, item.punit, item.rank1));
        }
    }
}
