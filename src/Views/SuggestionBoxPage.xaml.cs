/*
 * Builds the suggestion box page and binds it to a new SuggestionViewModel, which loads the topics
 * itself.
 */
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuggestionBoxPage : ContentPage
    {
        public SuggestionBoxPage()
        {
            InitializeComponent();
            BindingContext = new SuggestionViewModel();
        }
    }
}
