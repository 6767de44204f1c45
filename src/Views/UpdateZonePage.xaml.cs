using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    /// <summary>
    /// A message to one member or to all.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateZonePage : ContentPage
    {
        public UpdateZonePage()
        {
            InitializeComponent();
            BindingContext = new MessagetoUserViewModel();
        }
    }
}
