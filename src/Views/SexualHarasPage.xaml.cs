/*
 * Builds the harassment report page and binds it to a GrivanceSubmit that is given this page's
 * Navigation.
 */
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SexualHarasPage : ContentPage
    {
        public SexualHarasPage()
        {
            InitializeComponent();
            BindingContext = new GrievanceSubmit(Navigation);
        }
    }
}
