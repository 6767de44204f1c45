/*
 * Builds the vigilance report page and binds it to a GrievanceSubmit that is given this page's
 * Navigation.
 */
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VigilanceReport : ContentPage
    {
        public VigilanceReport()
        {
            InitializeComponent();
            BindingContext = new GrievanceSubmit(Navigation);
        }
    }
}
