/*
 * Sends the user's free-text feedback. After checking for text and connectivity, it posts an
 * anonymous object with the signed-in uid, the untrimmed text and the local time. The result is
 * shown in the message label.
 */
using System;
using evdedex.Helpers;
using evdedex.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedbackPage : ContentPage
    {
        public FeedbackPage()
        {
            InitializeComponent();
        }

        async void Send_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(feedback.Text))
            {
                message.Text = "Write your feedback first.";
                return;
            }
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
                return;
            }
            message.Text = "Please wait...";
            // The anonymous object's property names are the field names sent to the service.
            var save = await new GrivService().PostFeedbackAsync(new { uidno = Settings.Uidno, feedbacktxt = feedback.Text, dtsave = DateTime.Now });
            message.Text = save == "OK" ? "Thank you for your Feedback." : "Error: Try again later.";
        }
    }
}
