using evdedex.Helpers;
using Device;
using Xunit;

/// <summary>Starts the app on the phone stand-in, as a member would find it.</summary>
public static class App
{
    /// <summary>A phone on the splash, with no session or cached news; by default on a fresh server state.</summary>
    public static Phone Start(bool fresh = true)
    {
        if (fresh)
            ServerFixture.Reset();
        Settings.AccessToken = Settings.Uname = Settings.Uidno = Settings.MobNo = Settings.Emailaddr = "";
        Settings.NewsImageUrls = new List<string>();
        return new Phone();
    }

    /// <summary>A phone past the splash, on the news home.</summary>
    public static Phone Home(bool fresh = true)
    {
        var phone = Start(fresh);
        phone.Await("Annual sports meet");
        return phone;
    }

    /// <summary>Signs in from the home with the captcha the server issued.</summary>
    public static string SignIn(Phone phone, string uid, string password)
    {
        phone.Do("tap Signin");
        var until = DateTime.UtcNow.AddSeconds(10);
        while (!Backend.Captchas.ContainsKey(Settings.CaptchaCode) && DateTime.UtcNow < until)
            phone.Do("wait 0.2");
        phone.Do("type UserName " + uid);
        phone.Do("type Password " + password);
        phone.Do("type CaptchaText " + Backend.Captchas[Settings.CaptchaCode]);
        phone.Do("tap Login");
        return phone.Await("== ");
    }

    public static Phone Member(string uid, string password, bool fresh = true)
    {
        var phone = Home(fresh);
        SignIn(phone, uid, password);
        phone.Await("== MenuPage");
        return phone;
    }

    /// <summary>Runs a command with the session's token lapsed, as after a time-out, and returns the screen with the alert it shows.</summary>
    public static string Lapsed(Phone phone, string command)
    {
        var token = Settings.AccessToken;
        Settings.AccessToken = "expired";
        try
        {
            phone.Do(command);
            return phone.Await("alert: ");
        }
        finally
        {
            Settings.AccessToken = token;
        }
    }

    /// <summary>Fills the home's ex-servicemen's form and submits it.</summary>
    public static string ExmanForm(Phone phone)
    {
        foreach (var command in new[] { "type ppono PPO-7781", "type nnam Hari Lal", "type ranklast Head Constable", "type unitlast 14 Bn",
                     "type dofr 31/7/2019", "type dofbirth 12/7/1959", "type mmob 9000000077", "type grivreport Pension not revised." })
            phone.Do(command);
        return phone.Do("tap Submit");
    }
}
