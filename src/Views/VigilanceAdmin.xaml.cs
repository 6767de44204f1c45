/*
 * The admin screen for vigilance reports binds to VigilDisViewModel. When a report is chosen from
 * the list, its member's uid, name and mobile number are copied into the view model.
 */
using evdedex.Models;
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VigilanceAdmin : ContentPage
    {
        /// <summary>
        /// A typed reference to the binding context, so the handler can set properties without
        /// casting.
        /// </summary>
        VigilDisViewModel vigilvm;

        public VigilanceAdmin()
        {
            InitializeComponent();
            BindingContext = vigilvm = new VigilDisViewModel(Navigation);
        }

        /// <summary>
        /// The chosen report's member; Slno goes last, since its setter loads the earlier replies.
        /// </summary>
        void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var item = args.SelectedItem as VigilDisModel;
            // Clearing the selection passes a null item, and that event is ignored.
            if (item == null)
            {
                return;
            }
            vigilvm.UidNoVigil = item.uidn;
            vigilvm.NameEx = item.pname;
            vigilvm.Mobile = item.mobno;
            vigilvm.Slno = item.idno;
        }
    }
}
