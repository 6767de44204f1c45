/*
 * Shows one training circular and lets the user apply to it. The caller passes the circular number
 * and details text, which fill the labels. The same number is handed to TragViewModel as Refid.
 */
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    /// <summary>
    /// One training circular: eligibility, then the application.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrainingApplyCheck : ContentPage
    {
        public TrainingApplyCheck(string circularno, string detailstext)
        {
            InitializeComponent();
            circular.Text = circularno;
            details.Text = detailstext;
            // Refid is set in the object initializer, so it is in place before the view model
            // becomes the binding context.
            BindingContext = new TragViewModel { Refid = circularno };
        }
    }
}
