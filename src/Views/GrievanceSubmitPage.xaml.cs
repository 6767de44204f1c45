/*
 * Builds the grievance submission page and binds it to a GrievanceSubmit that is given this page's
 * Navigation.
 */
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GrievanceSubmitPage : ContentPage
    {
        public GrievanceSubmitPage()
        {
            InitializeComponent();
            BindingContext = new GrievanceSubmit(Navigation);
        }
    }
}
