/*
 * Routes taps on a list of UmmedCategory items to other pages by comparing the item's catcode with
 * fixed codes and pushing the matching page onto the navigation stack. The constructor builds
 * EummedViewModel and makes it the binding context. The hidden malef label's Text decides whether
 * code 105 opens its page or shows an alert.
 */
using evdedex.Models;
using evdedex.ViewModels;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EummedPage : ContentPage
    {
        EummedViewModel eummedViewModel;

        public EummedPage()
        {
            InitializeComponent();
            BindingContext = eummedViewModel = new EummedViewModel();
            malef.IsVisible = false;
        }
        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            // Clearing the selection lets the same row be tapped again. It also raises this
            // handler once more with a null item, which the check below stops.
            eummedlistview.SelectedItem = null;
            var item = args.SelectedItem as UmmedCategory;

            if (item == null)
            {
                return;
            }
            if(item.catcode == "102")
            {
                await Navigation.PushAsync(new FeedbackPage());
            }

            if (item.catcode == "103")
            {
                await Navigation.PushAsync(new GrievanceSubmitPage());
            }

            if (item.catcode == "104")
            {
                await Navigation.PushAsync(new VigilanceReport());
            }

            // Code 105 opens its page only when malef reads exactly "Pass". Any other text,
            // including null, falls through to the alert below. A catcode that matches none of
            // these checks does nothing.
            if (item.catcode == "105" && malef.Text == "Pass" )
            {
                await Navigation.PushAsync(new SexualHarasPage());
            }
            if(item.catcode == "105" && malef.Text != "Pass")
            {
                await DisplayAlert("Message", "Only Female Employee can access this option.", "OK");
            }
            if (item.catcode == "106")
            {
                await Navigation.PushAsync(new StatusofGrievance());
            }
            if (item.catcode == "107")
            {
                await Navigation.PushAsync(new SuggestionBoxPage());
            }
        }
    }
}
