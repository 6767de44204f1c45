/*
 * Shows the grievances of one user, identified by uidno, and that user's name, rank and unit in
 * labels. Actions can be run on a tapped grievance. The bound GrivDisplayViewModel receives the
 * uidno. Tapping a GrivDetails row opens an action sheet that either navigates to ForwardGrievance
 * or shows one of two overlays, and the two cancel handlers hide those overlays again.
 */
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    public partial class GrievanceDispalyforUser : ContentPage
    {
        GrivDisplayViewModel grivvmdetails;
        public GrievanceDispalyforUser(string uidno, string namee, string unit, string rank)
        {
            InitializeComponent();
            lbluidno1.Text = uidno;
            lblname1.Text = namee;
            lblrank1.Text = rank;
            lblunit1.Text = unit;

            BindingContext = grivvmdetails = new GrivDisplayViewModel();
            grivvmdetails.Suidno = uidno;
            // Both overlays start hidden, so only a matching action-sheet choice makes them
            // appear.
            overlayreplytosender1.IsVisible = false;
            overlayresolve1.IsVisible = false;
        }
        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var article = args.SelectedItem as evdedex.Models.GrivDetails;

            if (article == null)
            {
                return;
            }

            // The result is matched against exact button texts, so these literals and the button
            // labels must stay identical. Cancel, or any other result, matches no branch and does
            // nothing.
            var action = await DisplayActionSheet("Select Action.", "Cancel", null, "Forward to Other officer", "Reply to Complainent", "Resolve the Grievance");
            if (action == "Forward to Other officer")
            {
                // The tapped row's own uidn and grivID are forwarded, not the uidno this page was
                // opened with.
                await Navigation.PushAsync(new ForwardGrievance(article.uidn,article.grivID));
            }
            if (action == "Reply to Complainent")
            {
                // Showing one overlay does not hide the other, so both can be visible at once.
                overlayreplytosender1.IsVisible = true;
            }
            if (action == "Resolve the Grievance")
            {
                overlayresolve1.IsVisible = true;
            }
        }
        void cancelreplysender(object sender, System.EventArgs e)
        {
            overlayreplytosender1.IsVisible = false;
        }
        void resolveCancel(object sender, System.EventArgs e)
        {
            overlayresolve1.IsVisible = false;
        }
    }
}
