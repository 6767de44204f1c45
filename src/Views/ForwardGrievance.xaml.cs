/*
 * Page for forwarding one grievance. The constructor shows the sender ID and grievance ID it is
 * given and copies both into a GrivForwardViewModel that is also the page's binding context. Both
 * search handlers only warn when the device is offline. An overlay starts hidden, appears when a
 * list item is selected and is hidden again by a button.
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
    public partial class ForwardGrievance : ContentPage
    {
       GrivForwardViewModel forwardvm;
       public ForwardGrievance(string grivsenderid, string grivId)
        {
            InitializeComponent();
            grivsenderUID.Text = grivsenderid;
            grievanceID.Text = grivId;
            // The same instance is kept in the field and used as BindingContext, so the properties
            // set next are seen by the bindings.
            BindingContext = forwardvm = new GrivForwardViewModel();
            overlay.IsVisible= false;
            forwardvm.GrivUserID = grivsenderid;
            forwardvm.GrivId = grivId;


        }

        private async void searchtap(object sender, EventArgs e)
        {
            // When a connection exists the handler returns without doing anything more.
            if (!CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
        }

        private async void searchtap2(object sender, EventArgs e)
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
        }


        private void OnItemSelectedName(object sender, SelectedItemChangedEventArgs args)
        {
            // Any selection shows the overlay, and only Handle_Clicked hides it again.
            overlay.IsVisible = true;
        }

        private void Handle_Clicked(object sender, EventArgs e)
        {
            overlay.IsVisible =false;
        }


    }
}
