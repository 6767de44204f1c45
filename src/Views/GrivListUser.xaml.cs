/*
 * Lists grievance senders from a GrivViewModel and opens GrievanceDispalyforUser for the one that
 * is tapped.
 */
using System;
using evdedex.Models;
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;
using Newtonsoft.Json;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GrivListUser : ContentPage
    {
        GrivViewModel grivvm;
        public GrivListUser()
        {
            InitializeComponent();
            BindingContext = grivvm = new GrivViewModel();
        }


        //----------- called when any msg item clicked--------//
        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            // Clearing the selection raises this handler again with a null item, and the check
            // below ends that call. This call still reads its item from args, and the same row can
            // then be tapped again.
            msgLV.SelectedItem = null;
            var item = args.SelectedItem as GrivNameList;
            if (item == null)
                return;

            await Navigation.PushAsync(new GrievanceDispalyforUser(item.uidn, item.uname, item.punit, item.rank1));

        }

    }
}
