/*
 * Checks the screens open before sign-in: the home page with its carousel, latest news and tweets,
 * and its link tiles. It also covers offline handling, pull-to-refresh, registration by mobile
 * number and birth date, sign-in refusals, password recovery by SMS, the ex-serviceman form and
 * logout. Most tests start from App.Home. The refresh tests start from App.Start and empty a
 * Backend table or redirect the HTTP proxy so that the first load is empty or fails. A link handed
 * outside the app shows as an 'open: <url>' line at the start of a command's output.
 */
using Xunit;

public class PublicScreenTests
{
    [Fact]
    public void HomeShowsLatestNewsImagesAndTweets()
    {
        // Awaiting the fifth tweet row makes sure the tweets have loaded before the screen is
        // checked.
        var screen = App.Home().Await("[4] ExampleNewsDesk");
        Assert.Contains("label: Annual sports meet to be held from 20 December at Headquarters.", screen);
        Assert.Contains("list NewsCarousel:", screen);
        // Carousel rows are padded and followed by a status column, so the check matches only up
        // to the bar.
        Assert.Contains("  [4] Event of ZALVADOR    |", screen);
        Assert.Contains("  [0] ExampleNewsDesk | Blood donation camp this Saturday.", screen);
        // Only tweets of the one configured desk may be listed.
        Assert.DoesNotContain("A tweet of another desk.", screen);
    }

    [Fact]
    public void EachLinkTileOpensItsOwnLink()
    {
        var phone = App.Home();
        var tiles = new Dictionary<string, string>
        {
            ["tap ZALVADOR Website"] = "http://www.example.org/",
            ["tap NDLS Link for NPS employees"] = "http://nps.example.org/",
            ["tap Central Police Canteen"] = "http://canteen.example.org/",
            ["tap NSDC"] = "http://nsdc.example.org/",
            ["tap EvdeDex Promo Video"] = "http://video.example.org/promo",
            ["tap Vehicle Indent"] = "http://vehicle.example.org/indent",
            ["tap twit.png"] = "http://twitter.example.org/ExampleNewsDesk",
            ["tap fblogo.png"] = "http://facebook.example.org/ExampleNewsPage",
        };
        // Each tile's tap must put its own link in the first output line.
        foreach (var (tap, link) in tiles)
            Assert.StartsWith("open: " + link + "\n", phone.Do(tap));
        phone.Do("tap See more...");
        // See more... opens the page in an in-app web view, shown as 'web:', not as an 'open:'
        // hand-off.
        Assert.Contains("web: http://facebook.example.org/ExampleNewsPage", phone.Await("web: "));
    }

    [Fact]
    public void OfflineTileShowsTheAlertAndOpensNothing()
    {
        var phone = App.Home();
        // Going offline before the tap must raise the no-connection alert and open nothing.
        var screen = phone.Do("offline") + phone.Do("tap Vehicle Indent");
        Assert.Contains("alert: Alert: There is no internet connection", screen);
        Assert.DoesNotContain("open:", screen);
        phone = App.Start();
        phone.Do("offline");
        phone.Await("alert: Alert: There is no internet connection");
        // After a start while offline, going online again does not re-enable the tile: it still
        // alerts and opens nothing.
        screen = phone.Do("online") + phone.Do("tap Vehicle Indent");
        Assert.Contains("alert: Alert: There is no internet connection", screen);
        Assert.DoesNotContain("open:", screen);
    }

    [Fact]
    public void PullToRefreshLoadsTheNewsAfterAnEmptyOrFailedFirstLoad()
    {
        var phone = App.Start();
        // With the image table cleared, the first load gets no rows. An empty result must raise no
        // alert, even after a wait.
        Backend.Table("newsimages").Clear();
        Assert.DoesNotContain("alert:", phone.Await("[4] ExampleNewsDesk") + phone.Do("wait 3"));
        // Reset restores the seeded rows so that pull-to-refresh has news to load.
        ServerFixture.Reset();
        phone.Do("refresh list");
        phone.Await("label: Annual sports meet");

        // Pointing the proxy at a port with no listener makes every request of the next start
        // fail. The finally block restores the previous proxy so that the refresh below and later
        // tests reach the backend again.
        var server = HttpClient.DefaultProxy;
        HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:" + ServerFixture.FreePort());
        try
        {
            phone = App.Start();
            phone.Await("alert: Alert: News could not be loaded, pull down to refresh.");
        }
        finally
        {
            HttpClient.DefaultProxy = server;
        }
        // A refresh after the failed start must load the news through the restored proxy.
        phone.Do("refresh list");
        Assert.Contains("  [4] Event of ZALVADOR    |", phone.Await("label: Annual sports meet"));
    }

    [Fact]
    public void PullToRefreshReloadsTheImagesAndLatestNews()
    {
        var phone = App.Home();
        phone.Await("[4] ExampleNewsDesk");
        // Editing the first image row in place changes what the latest-news label must show after
        // the refresh.
        Backend.Table("newsimages")[0]!["text1"] = "Passing out parade on Friday.";
        phone.Do("refresh list");
        var screen = phone.Await("label: Passing out parade on Friday.");
        Assert.Contains("  [4] Event of ZALVADOR    |", screen);
        // The refresh also reloads the tweets, whose fifth row is checked here.
        Assert.Contains("  [4] ExampleNewsDesk | Medical camp for families at 14 Bn.", screen);
    }

    [Fact]
    public void CarouselRowsOpenTheirOwnImageAndAdvance()
    {
        var phone = App.Home();
        Assert.StartsWith("open: http://media.example.org/news1.jpg\n", phone.Do("taprow NewsCarousel 0 image"));
        Assert.StartsWith("open: http://media.example.org/news3.jpg\n", phone.Do("taprow NewsCarousel 2 Zoom"));
        // Shown picks the single row marked as displayed. Comparing it before and after a
        // six-second wait shows that the carousel advances on its own.
        static string Shown(string screen) => screen.Split('\n').Single(l => l.EndsWith("    | (shown)"));
        Assert.NotEqual(Shown(phone.Do("show")), Shown(phone.Do("wait 6")));
        // While offline, both the image and the Zoom button of a row must alert instead of
        // opening.
        var offline = phone.Do("offline") + phone.Do("taprow NewsCarousel 2 image") + phone.Do("taprow NewsCarousel 0 Zoom");
        // Splitting on the alert text yields one more piece than there are alerts, so Length - 1
        // == 2 means both taps alerted.
        Assert.Equal(2, offline.Split("alert: Alert: There is no internet connection").Length - 1);
        Assert.DoesNotContain("open:", offline);
    }

    [Fact]
    public void MoreNewsOpensTheChosenNewsLink()
    {
        var phone = App.Home();
        phone.Do("tap More News...");
        Assert.Contains("  [1] Medical camp | Free health check-up for families.", phone.Await("[2] Recruitment"));
        // Selecting the second news row opens that row's own link.
        Assert.StartsWith("open: http://news.example.org/medical-camp\n", phone.Do("select newslist 1"));
    }

    [Fact]
    public void RegisterTextsAPasswordThatSignsIn()
    {
        var phone = App.Home();
        phone.Do("tap Register");
        // Day 05, month 3 and the year together with the mobile number match a seeded member. The
        // next test shows that day 6 does not.
        foreach (var command in new[] { "type MobileNo 9000000001", "type dd 05", "type mm 3", "pick pickeryearOTP 1990", "tap Get Login Code" })
            phone.Do(command);
        phone.Await("Your Login Code has been sent to your Registered Mobile No.");
        var sms = Assert.Single(Backend.Sms);
        // The password is the last space-separated word of the SMS, and it is used to sign in
        // below.
        Assert.StartsWith("9000000001: Your User ID for EvdeDex App is 100001 and your password is ", sms);
        phone.Do("back");
        Assert.Contains("label: Welcome, Ravi Kumar", App.SignIn(phone, "100001", sms.Split(' ').Last()));
    }

    [Fact]
    public void RegisterWithAnUnknownPairSendsNothing()
    {
        var phone = App.Home();
        phone.Do("tap Register");
        foreach (var command in new[] { "type MobileNo 9000000001", "type dd 6", "type mm 3", "pick pickeryearOTP 1990", "tap Get Login Code" })
            phone.Do(command);
        phone.Await("No member found with this Mobile No. and Date of Birth.");
        // A failed match must send no SMS.
        Assert.Empty(Backend.Sms);
    }

    [Fact]
    public void SignInRefusesAWrongCaptchaAWrongPasswordAndABlankField()
    {
        var phone = App.Home();
        // The SignIn output and the awaited screen are joined, so the label is found wherever it
        // first appears.
        Assert.Contains("label: Wrong User ID or Password.", App.SignIn(phone, "100001", "nope") + phone.Await("Wrong User ID"));
        phone.Do("type Password ravi@123");
        phone.Do("type CaptchaText WRONG1");
        phone.Do("tap Login");
        phone.Await("Wrong Captcha. Try again.");
        phone.Do("type Password ");
        // A blank field gets its own message, not the wrong-password one.
        Assert.Contains("label: Enter User ID, Password and Captcha.", phone.Do("tap Login"));
    }

    [Fact]
    public void ForgotPasswordTextsThePassword()
    {
        var phone = App.Home();
        phone.Do("tap Signin");
        phone.Do("tap Forgot Password");
        phone.Do("type UIDNOuser 100002");
        phone.Do("type MobileNo 9000000002");
        var captcha = "";
        // Polls up to 100 times, 0.2 s apart, for a label line exactly 13 characters long. The
        // text after 'label: ' (7 characters) leaves 6 characters, which are read as the captcha.
        // If no such line appears, captcha stays empty.
        for (var i = 0; i < 100 && captcha == ""; i++)
            captcha = phone.Do("wait 0.2").Split('\n').FirstOrDefault(l => l.StartsWith("label: ") && l.Length == 13)?.Substring(7) ?? "";
        phone.Do("type CapchaText " + captcha);
        phone.Do("tap Send Password");
        phone.Await("Password Sent to your Registered Mobile No.");
        Assert.Equal("9000000002: Your password for EvdeDex App is: sunita@123", Assert.Single(Backend.Sms));
    }

    [Fact]
    public void ExServicemanFormIsStoredAndABlankOneRefused()
    {
        var phone = App.Home();
        phone.Do("tap Ex-Serviceman Corner");
        // Submitting the empty form is refused, and no row is stored.
        Assert.Contains("label: Fill in every field; dates as dd/mm/yyyy.", phone.Do("tap Submit"));
        Assert.Empty(Backend.Table("exmangrivs"));
        // App.ExmanForm fills in and submits the form. The single stored row must then hold its
        // PPO number and grievance text.
        Assert.Contains("alert: Message: Your Grievance has been submitted Successfully.", App.ExmanForm(phone));
        var griv = Assert.Single(Backend.Table("exmangrivs"))!;
        Assert.Equal(("PPO-7781", "Pension not revised."), (griv["ppono"]!.ToString(), griv["grivreport"]!.ToString()));
    }

    [Fact]
    public void LogoutReturnsToTheHome()
    {
        var phone = App.Member("100001", "ravi@123");
        phone.Do("tap Logout");
        Assert.Contains("== NewsDisplay", phone.Await("Annual sports meet"));
        // Logout must also leave the saved access token empty.
        Assert.Equal("", evdedex.Helpers.Settings.AccessToken);
    }
}
