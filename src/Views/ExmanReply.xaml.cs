/*
 * Shows one record's name, rank and mobile number in labels and hands slno, name and mobile to an
 * ExmanReplyViewModel that receives this page's Navigation. A cancel tap closes the page only
 * while a connection is reported.
 */
using evdedex.Models;
using evdedex.ViewModels;
using Plugin.Connectivity;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    

    public partial class ExmanReply : ContentPage
    {
        ExmanReplyViewModel _exmanvm;
        /// <summary>
        /// Parameters are positional: ExmanGrivPage passes slno, nnam, ranklast and mmob into slno,
        /// namee, lastrank and mobileno. lastrank reaches only the label, not the view model.
        /// </summary>
        public ExmanReply(string slno, string namee, string lastrank, string mobileno)
        {
            InitializeComponent();
            BindingContext = _exmanvm = new ExmanReplyViewModel(Navigation);
            nameexman.Text = namee;
            Rankexman.Text = lastrank;
            Mobileexman.Text = mobileno;
            _exmanvm.NameEx = namee;
            _exmanvm.Slno = slno;
            _exmanvm.Mobile = mobileno;
        }

        async void CancelReply_clk(object sender, EventArgs e)
        {
            // While offline, the alert shows and the page stays open.
            if (!CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
            }
            else
            {
                await Navigation.PopAsync();
            }
        }



    }
}
