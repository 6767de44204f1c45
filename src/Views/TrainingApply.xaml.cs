/*
 * Lists training circulars through a bound TragViewModel. A tapped TrainingCircular opens
 * TrainingApplyCheck with its circular number and details.
 */
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    public partial class TrainingApply : ContentPage
    {
        TragViewModel tragViewModel;
        public TrainingApply()
        {
            InitializeComponent();
            BindingContext = tragViewModel = new TragViewModel();
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            // A cleared selection or an item of another type becomes null here and is ignored.
            var article = args.SelectedItem as evdedex.Models.TrainingCircular;

            if (article == null)
            {
                return;
            }

            await Navigation.PushAsync(new TrainingApplyCheck(article.circularno,article.details));
        }
    }
}
