/*
 * Lists grievances bound to an ExmanGrivDisplayVM. A tapped ExmanGrivRepliedNotRep row opens
 * ExmanGrivDisAttndNotAttn, which receives eight of that row's fields in constructor order.
 */
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    public partial class ExmanGrivRepliedList : ContentPage
    {
        ExmanGrivDisplayVM exmanGrivSummaryVM;
        public ExmanGrivRepliedList()
        {
            InitializeComponent();
            BindingContext = exmanGrivSummaryVM = new ExmanGrivDisplayVM();
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var article = args.SelectedItem as evdedex.Models.ExmanGrivRepliedNotRep;

            // Grievance clicked, navigate to the detail page.
            if (article == null)
            {
                return;
            }

            // The argument order must match the detail constructor: GrivID, PPO, LastRank, Name,
            // UnitLast, MobileNo, then the two dates.
            await Navigation.PushAsync(new ExmanGrivDisAttndNotAttn(article.GrivID, article.PPO, article.LastRank, article.Name, article.UnitLast, article.MobileNo, article.dofbirth, article.dofr));
        }
    }
}
