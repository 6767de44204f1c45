/*
 * Shows NotificationModel items bound to a GrivDisplayforUserViewModel and opens a tapped item's
 * linkurl with the platform's handler through Device.OpenUri.
 */
using System;
using evdedex.Models;
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NotificationPage : ContentPage
	{
        GrivDisplayforUserViewModel notiviewmodel;
		public NotificationPage ()
		{
			InitializeComponent ();
            BindingContext = notiviewmodel = new GrivDisplayforUserViewModel();
		}
        void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var item = args.SelectedItem as NotificationModel;

            if (item == null)
            {
                return;
            }
            // new Uri needs an absolute URI string. A null or relative linkurl throws before
            // OpenUri runs.
            Device.OpenUri(new Uri(item.linkurl));

        }
    }
}
