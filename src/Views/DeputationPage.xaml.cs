/*
 * Builds the deputation page from its XAML and adds no behaviour of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeputationPage : ContentPage
    {
        public DeputationPage()
        {
            InitializeComponent();
        }
    }
}
