/*
 * Shows one grievance's personal details on a page and lets the user open a reply page for it. The
 * constructor fills the labels from its arguments and hands the PPO to a new ExmanGrivDisplayVM
 * that is bound to the page. It also keeps the grievance ID, name, rank and mobile number in
 * fields, so that the item-selected handler can pass them on to ExmanReply.
 */
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
namespace evdedex.Views
{
    public partial class ExmanGrivDisAttndNotAttn : ContentPage
    {
        ExmanGrivDisplayVM exmanGrivSummaryVM;
        string sln_griv, nam, lastrnk, mobilno;
        public ExmanGrivDisAttndNotAttn(string GrivID, string PPO, string LastRank, string Name, string UnitLast, string MobileNo, DateTime dofbirth, DateTime dofr)
        {
            InitializeComponent();

            BindingContext = exmanGrivSummaryVM = new ExmanGrivDisplayVM();

            txtppo.Text = PPO;
            txtlastrnk.Text = LastRank;
            txtname.Text = Name;
            txtlastunit.Text = UnitLast;
            txtmobile.Text = MobileNo;
            // ToShortDateString formats by the current culture, so the text shown for the same
            // date can differ between devices.
            txtdob.Text = dofbirth.ToShortDateString();
            txtretire.Text = dofr.ToShortDateString();

            exmanGrivSummaryVM.ppono_ = PPO;
            sln_griv = GrivID;
            nam = Name; lastrnk = LastRank; mobilno = MobileNo;
        }
        /// <summary>
        /// The selected item is never read, so any row pushes the same ExmanReply page built from
        /// the values stored by the constructor.
        /// </summary>
        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            await Navigation.PushAsync(new ExmanReply(sln_griv, nam, lastrnk, mobilno));
        }
    }
}
