/*
 * Lists ExmanGriv records from ExmanViewModel, the binding context, and opens ExmanReply for a
 * tapped record, passing its slno, nnam, ranklast and mmob in that order.
 */
using evdedex.Models;
using evdedex.ViewModels;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExmanGrivPage : ContentPage
    {
        ExmanViewModel _exmanvm;
        public ExmanGrivPage()
        {
            InitializeComponent();
            BindingContext = _exmanvm =  new ExmanViewModel();
        }
        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var item = args.SelectedItem as ExmanGriv;
            // A null or non-ExmanGriv selection stops here, so only typed records are forwarded.
            if (item == null)
            {
                return;
            }

            await Navigation.PushAsync(new ExmanReply(item.slno, item.nnam, item.ranklast, item.mmob));


        }
    }
}
