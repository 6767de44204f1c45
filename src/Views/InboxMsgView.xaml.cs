/*
 * Inbox page bound to an InboxViewModel. Tapping a message opens its link outside the app, and the
 * button opens UpdateZonePage.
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
    public partial class InboxMsgView : ContentPage
    {
        InboxViewModel inboxvm;
        public InboxMsgView()
        {
            InitializeComponent();
            BindingContext = inboxvm = new InboxViewModel();
        }


        async void Handle_Clicked(object sender, System.EventArgs e)
        {
            // Each click pushes a new UpdateZonePage onto the navigation stack.
            await Navigation.PushAsync(new UpdateZonePage());
        }

        //----------- called when any msg item clicked--------//
        void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            // The cast gives null both for an item that is not an InboxMsg and for a cleared
            // selection, and both cases stop at the check below.
            var item = args.SelectedItem as InboxMsg;
            if (item == null)
                return;
            // The link is opened as given; a message without an absolute link opens nothing.
            if (Uri.TryCreate(item.linkurl, UriKind.Absolute, out var link))
                Device.OpenUri(link);
        }

    }
}
