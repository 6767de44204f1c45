using evdedex.Models;
using evdedex.ViewModels;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GrivAdminListPage : ContentPage
    {
        GrivAdminViewModel griAdminvm_;
        /// <summary>
        /// Filter values go into the view model after the binding context is set; its load, queued
        /// on the main thread, reads them after this constructor returns.
        /// </summary>
        public GrivAdminListPage(string flag_,string month, string yer)
        {
            InitializeComponent();
            BindingContext = griAdminvm_ = new GrivAdminViewModel();
            griAdminvm_.flag = flag_;
            griAdminvm_.month = month;
            griAdminvm_.year = yer;
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            // Cleared so the row can be picked again; the resulting null selection returns early.
            grivlistforAdmin.SelectedItem = null;
            var item = args.SelectedItem as GrivNameListAdmin;
            if (item == null)
            {
                return;
            }

            await Navigation.PushAsync(new GrievanceDisplay(item.uidn, item.utype, item.punit, item.rank1));
        }
    }
}
