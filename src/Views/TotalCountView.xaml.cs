/*
 * Shows a page bound to a new TotalCountViewModel with two tap handlers. Each handler pushes a
 * further page only while the device reports a network connection, and shows an alert otherwise.
 */
using System;
using evdedex.ViewModels;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace evdedex.Views
{
    public partial class TotalCountView : ContentPage
    {
        private TotalCountViewModel totalCountvm;
        public TotalCountView()
        {
            InitializeComponent();
            BindingContext = totalCountvm = new TotalCountViewModel();

        }

        async void Grievance_Tapped(System.Object sender, System.EventArgs e)
        {
            // Connectivity is checked on every tap and not cached, so a connection lost after the
            // page opened is noticed, and no page is pushed while offline.
            if (!CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                await Navigation.PushAsync(new GrievanceSummary());

            }

        }

        async void Vigilance_Tapped(System.Object sender, System.EventArgs e)
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                await Navigation.PushAsync(new VigilanceAdmin());
            }

        }


    }
}
