/*
 * Builds the page that shows a user's grievance status and binds it to a new
 * GrivDisplayforUserViewModel.
 */
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusofGrievance : ContentPage
    {
        public StatusofGrievance()
        {
            InitializeComponent();
            BindingContext = new GrivDisplayforUserViewModel();
        }
    }
}
