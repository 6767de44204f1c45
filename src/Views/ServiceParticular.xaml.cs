/*
 * Tabbed page shown with a teal-on-silver tab bar.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceParticular : TabbedPage
    {
        public ServiceParticular()
        {

            // Set before InitializeComponent, so any bar colours the XAML sets override these.
            BarTextColor = Color.Teal;
            BarBackgroundColor = Color.Silver;
            InitializeComponent();
        }
    }
}
