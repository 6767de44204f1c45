/*
 * Shows one complainant's grievances and lets an officer act on a selected one. The constructor
 * fills the header labels and hands the uidno to a GrivDisplayViewModel as Suidno. Choosing an
 * item opens an action sheet. That choice either navigates to ForwardGrievance or shows one of two
 * overlays, and each overlay is closed by its own cancel handler.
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
    public partial class GrievanceDisplay : ContentPage
    {
        MyDataTemplateSelector local = new MyDataTemplateSelector();
        GrivDisplayViewModel grivvmdetails;
        public GrievanceDisplay(string uidno,string namee , string unit, string rank)
        {
            InitializeComponent();
            lbluidno.Text = uidno;
            lblname.Text = namee;
            lblrank.Text = rank;
            lblunit.Text = unit;
            BindingContext = grivvmdetails = new GrivDisplayViewModel();
            grivvmdetails.Suidno = uidno;
            overlayreplytosender.IsVisible = false;
            overlayresolve.IsVisible= false;
        }

        //----------- called when any msg item clicked--------//
        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var item = args.SelectedItem as GrivDetails;
            if (item == null)
                return;
            // The returned text is compared exactly with the button labels below, so renaming a
            // button means changing its comparison too. Cancel or dismissing the sheet matches
            // none of them and leaves the page unchanged.
            string action = await DisplayActionSheet("Select Action.", "Cancel", null, "Forward to Other officer", "Reply to Complainent", "Resolve the Grievance");
            if (action == "Forward to Other officer")
            {
                // Passes the message's uidn and grivID, which ForwardGrievance shows and gives to
                // its view model.
                await Navigation.PushAsync(new ForwardGrievance(item.uidn,item.grivID));
            }

            if(action == "Reply to Complainent")
            {
                overlayreplytosender.IsVisible = true;
            }

            if (action == "Resolve the Grievance")
            {
                overlayresolve.IsVisible = true;
            }
        }

        private void cancelreplysender(object sender, EventArgs e)
        {
            overlayreplytosender.IsVisible = false;
        }

        private void resolveCancel(object sender, EventArgs e)
        {
            overlayresolve.IsVisible = false;
        }
    }
}
