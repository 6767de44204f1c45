/*
 * Shows a summary page bound to its own view model. Tapping the replied or not-replied item pushes
 * the matching list page, but only when the connectivity plugin reports a network connection.
 */
using System;
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    public partial class ExmanGrivSummaryView : ContentPage
    {
ExmanGrivSummaryVM exmanGrivSummaryVM;

        public ExmanGrivSummaryView()
        {
            InitializeComponent();
            // The chained assignment keeps the view model in a field and also sets it as the
            // binding context, so both refer to the same instance.
            this.BindingContext = exmanGrivSummaryVM = new ExmanGrivSummaryVM();
        }

        private async void Replied_Tapped(object sender, EventArgs e)
        {
            // The check runs on every tap. With no connection an alert is awaited and nothing is
            // pushed onto the navigation stack.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                await Navigation.PushAsync(new ExmanGrivRepliedList());
            }
        }

        private async void NotReplied_Tapped(object sender, EventArgs e)
        {
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                await Navigation.PushAsync(new ExmanGrivNotRepliedList());
            }
        }
}
}
