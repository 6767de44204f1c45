/*
 * Binds a GrievanceMonthWiseVM and fills a year picker with the current year and the two years
 * before it. A tapped GrivMonthWise row opens GrivAdminListPage with that row's Flag, Month_ and
 * Year_.
 */
using evdedex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    public partial class GrievanceMonthWise : ContentPage
    {
        GrievanceMonthWiseVM _vmgrivmonthwise;
        public GrievanceMonthWise()
        {
            InitializeComponent();
            BindingContext = _vmgrivmonthwise = new GrievanceMonthWiseVM();

            // The years are added oldest first, so for a current year Y the picker lists Y-2, Y-1,
            // Y. No item is preselected here.
            var year1 = System.DateTime.Now.Year - 2;
            var year2 = System.DateTime.Now.Year - 1;
            var year3 = System.DateTime.Now.Year;

            var year1s = year1.ToString();
            var year2s = year2.ToString();
            var year3s = year3.ToString();
            pickeryear.Items.Add(year1s);
            pickeryear.Items.Add(year2s);
            pickeryear.Items.Add(year3s);
        }


        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var article = args.SelectedItem as evdedex.Models.GrivMonthWise;

            // Grievance clicked, navigate to the detail page.
            if (article == null)
            {
                return;
            }

            // The values come from the tapped row, not from the picker, so the page that opens
            // follows the row's own Year_.
            await Navigation.PushAsync(new GrivAdminListPage(article.Flag, article.Month_, article.Year_));
        }
    }
}
