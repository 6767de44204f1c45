/*
 * Lists grievances through a bound ExmanGrivDisplayVM. When a row is tapped, it opens
 * ExmanGrivDispNotAttended with that row's identity, contact and date fields.
 */
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    public partial class ExmanGrivNotRepliedList : ContentPage
    {
        ExmanGrivDisplayVM exmanGrivVM;
        public ExmanGrivNotRepliedList()
        {
            InitializeComponent();
            BindingContext = exmanGrivVM = new ExmanGrivDisplayVM();

        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            // The "as" cast gives null when the selection is cleared or the item is not an
            // ExmanGrivRepliedNotRep, and the check below then stops without navigating.
            var article = args.SelectedItem as evdedex.Models.ExmanGrivRepliedNotRep;

            // Grievance clicked, navigate to the detail page.
            if (article == null)
            {
                return;
            }

            await Navigation.PushAsync(new ExmanGrivDispNotAttended(article.GrivID, article.PPO, article.LastRank, article.Name, article.UnitLast, article.MobileNo, article.dofbirth, article.dofr));
        }
    }
}
