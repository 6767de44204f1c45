/*
 * The menu shown after sign-in greets the member by Settings.Uname. Each button handler pushes a
 * new instance of its section's page onto the navigation stack. Logout clears the stored session
 * values and replaces the whole navigation stack with the news home.
 */
using System;
using evdedex.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    /// <summary>
    /// What sign-in shows: one button a section.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        public MenuPage()
        {
            InitializeComponent();
            // Settings.Uname is read once, when the page is built.
            welcome.Text = "Welcome, " + Settings.Uname;
        }

        /// <summary>
        /// Each click creates a new page instance, so a section's page is never reused between
        /// visits.
        /// </summary>
        async void Ummeed_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new EummedPage());
        }

        async void Notifications_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new NotificationPage());
        }

        async void GrievancesToMe_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new GrivListUser());
        }

        async void Dashboard_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new TotalCountView());
        }

        async void HarassmentReports_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new WomenHarasAdminPage());
        }

        async void Inbox_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new InboxMsgView());
        }

        async void ExmanGrievances_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ExmanGrivPage());
        }

        async void ExmanSummary_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ExmanGrivSummaryView());
        }

        async void ServiceParticulars_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ServiceParticular());
        }

        async void Transfer_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new TransferPage());
        }

        async void TrainingCourses_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new TrainingApply());
        }

        async void Deputation_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new DeputationPage());
        }

        /// <summary>
        /// Ends the session, clearing what LogInClass clears, and shows the news home again.
        /// </summary>
        void Logout_Clicked(object sender, EventArgs e)
        {
            // The session values are overwritten with empty strings rather than removed.
            Settings.Uname = "";
            Settings.Uidno = "";
            Settings.MobNo = "";
            Settings.AccessToken = "";
            Settings.Emailaddr = "";
            // A new NavigationPage throws away the menu's stack, so Back cannot lead into the
            // signed-in pages.
            Application.Current.MainPage = new NavigationPage(new NewsDisplay());
        }
    }
}
