/*
 * The public grievance form for ex-servicemen. Submit_Clicked checks that all eight inputs are
 * filled and that both dates parse, then checks connectivity. It builds an ExmanGrivSubmitModel
 * from the trimmed text and posts it through ExmanGrivService. On "OK" it shows a confirmation and
 * closes the page; any other reply leaves the form filled in.
 */
using System;
using System.Globalization;
using System.Linq;
using evdedex.Models;
using evdedex.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    /// <summary>
    /// The ex-servicemen's grievance form of the public home.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExmanGrivSubmit : ContentPage
    {
        public ExmanGrivSubmit()
        {
            InitializeComponent();
        }

        async void Submit_Clicked(object sender, EventArgs e)
        {
            DateTime retired, born;
            // These are the eight inputs the model needs, and one blank among them rejects the
            // whole form.
            var fields = new InputView[] { ppono, nnam, ranklast, unitlast, dofr, dofbirth, mmob, grivreport };
            // The blank check comes first and the || stops at it, so Trim is never called on a
            // null Text. The "d/M/yyyy" format accepts 5/3/2020 and 05/03/2020 but rejects
            // 2020-03-05 and 5-3-2020.
            if (fields.Any(f => string.IsNullOrWhiteSpace(f.Text))
                || !DateTime.TryParseExact(dofr.Text.Trim(), "d/M/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out retired)
                || !DateTime.TryParseExact(dofbirth.Text.Trim(), "d/M/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out born))
            {
                message.Text = "Fill in every field; dates as dd/mm/yyyy.";
                return;
            }
            // Validation happens before this check, so input errors show even when offline.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Alert", "There is no internet connection, please try again later.", "OK");
                return;
            }
            message.Text = "Please wait...";
            // Dates go as the parsed DateTime values, while every other field is trimmed text;
            // datesave is the device's local time.
            var griv = new ExmanGrivSubmitModel
            {
                ppono = ppono.Text.Trim(),
                nnam = nnam.Text.Trim(),
                ranklast = ranklast.Text.Trim(),
                unitlast = unitlast.Text.Trim(),
                dofr = retired,
                dofbirth = born,
                mmob = mmob.Text.Trim(),
                grivreport = grivreport.Text.Trim(),
                datesave = DateTime.Now
            };
            if (await new ExmanGrivService().PostExmanGrivSubmitAsync(griv) == "OK")
            {
                message.Text = "";
                await DisplayAlert("Message", "Your Grievance has been submitted Successfully.", "OK");
                // The page is closed only after the user dismisses the confirmation.
                await Navigation.PopAsync();
            }
            else
            {
                message.Text = "Error: Try again later.";
            }
        }
    }
}
