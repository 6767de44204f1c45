/*
 * Checks the member's complaint and report menu: grievances sent through the unit head or
 * directly, vigilance and harassment reports, notifications, suggestions and feedback. The helpers
 * chain into one flow. Ummeed signs in and opens a category by list index, and Write loads the
 * categories, picks Leave and types the text. SendOtp asks for a code and reads it from the newest
 * SMS, and Submit enters it and returns the alert. Results are checked in Backend tables and in
 * the member's status screens.
 */
using System.Text.RegularExpressions;
using Device;
using Xunit;

public class UmmeedTests
{
    /// <summary>Opens an Ummeed category by its place in the list.</summary>
    static Phone Ummeed(string uid, string password, int category)
    {
        var phone = App.Member(uid, password);
        phone.Do("tap Ummeed");
        // Waiting for the sixth entry makes sure the list is filled before an index is selected.
        phone.Await("[5] Suggestion Box");
        phone.Do("select eummedlistview " + category);
        return phone;
    }

    /// <summary>Asks for the OTP and returns the code the server texted.</summary>
    static string SendOtp(Phone phone)
    {
        phone.Do("tap Send OTP");
        phone.Await("OTP sent Successfully to Registered Mobile No.");
        // The code is the six digits between 'is ' and a full stop in the newest SMS. If that
        // pattern is absent, the result is an empty string.
        return Regex.Match(Backend.Sms.Last(), @"is (\d{6})\.").Groups[1].Value;
    }

    static string Submit(Phone phone, string otp)
    {
        phone.Do("type OtpText " + otp);
        phone.Do("tap Submit");
        // Returns the first screen showing a message alert, whether success or error, for the
        // caller to check.
        return phone.Await("alert: Message: ");
    }

    static void Write(Phone phone, string text)
    {
        // Categories load only when asked for, so the picker is awaited before one is chosen.
        phone.Do("tap Load Categories");
        phone.Await("picker Catgriv");
        phone.Do("pick Catgriv Leave");
        phone.Do("type MessagePass " + text);
    }

    [Fact]
    public void GrievancesThroughTheUnitAndDirectShowInStatus()
    {
        var phone = Ummeed("100002", "sunita@123", 1);
        Write(phone, "Leave not sanctioned.");
        Assert.Contains("alert: Message: Your Grievance has been submitted Successfully.", Submit(phone, SendOtp(phone)));
        phone.Do("select eummedlistview 1");
        Write(phone, "Quarter not allotted.");
        // The second switch sends the grievance directly instead of through the unit head, and a
        // reason is typed for it.
        phone.Do("toggle TrueFalseS2");
        phone.Do("type ReasonTxt Unit head on leave");
        Assert.Contains("Your Grievance has been submitted Successfully.", Submit(phone, SendOtp(phone)));
        // Skip(1) passes over the seeded grievance. ford2 holds the addressee: the unit head's ID
        // for the first grievance and the admin's for the direct one. Only the direct one carries
        // a reason in reasondirect.
        var grivs = Backend.Table("grivs").Skip(1).Select(g => (g!["girevance"]!.ToString(), g["ford2"]!.ToString(), g["catgriv"]!.ToString(), g["reasondirect"]!.ToString()));
        Assert.Equal(new[] { ("Leave not sanctioned.", "100003", "Leave", ""), ("Quarter not allotted.", "900001", "Leave", "Unit head on leave") }, grivs);
        phone.Do("select eummedlistview 4");
        phone.Do("tap My Grievances");
        var status = phone.Await("Status of your Grievance:");
        // The status screen names the addressee of each grievance, and both are still Pending.
        Assert.Contains("Leave not sanctioned. | By: Sunita Devi | To: Arjun Singh | Pending", status);
        Assert.Contains("Quarter not allotted. | By: Sunita Devi | To: Portal Admin | Pending", status);
    }

    [Fact]
    public void NoChannelPromptsAndAWrongOtpStoresNothing()
    {
        var phone = Ummeed("100001", "ravi@123", 1);
        Write(phone, "Leave not sanctioned.");
        // Switching off the first channel leaves no channel selected, so sending the OTP is
        // refused with a prompt.
        Assert.Contains("alert: Message: Select one of the channel to submit your grievance.", phone.Do("toggle TrueFalseS1") + phone.Do("tap Send OTP"));
        phone.Do("toggle TrueFalseS1");
        var otp = SendOtp(phone);
        // The wrong code is chosen to differ from the real one: 999999, or 999998 when the real
        // OTP is 999999. It must store nothing, so grivs keeps only its seeded row.
        Assert.Contains("alert: Message: Error: Try again later.", Submit(phone, otp == "999999" ? "999998" : "999999"));
        Assert.Single(Backend.Table("grivs"));
        // The real OTP still works after the failed try.
        Assert.Contains("Your Grievance has been submitted Successfully.", Submit(phone, otp));
        Assert.Equal("Leave not sanctioned.", Backend.Table("grivs").Last()!["girevance"]!.ToString());
    }

    [Fact]
    public void VigilanceReportIsStored()
    {
        var phone = Ummeed("100001", "ravi@123", 2);
        phone.Do("type MessagePass Fuel sold from the motor pool.");
        Assert.Contains("alert: Message: Your Report has been recorded Successfully.", Submit(phone, SendOtp(phone)));
        // The newest vigils row must hold the reporter's ID and text.
        var vigil = Backend.Table("vigils").Last()!;
        Assert.Equal(("100001", "Fuel sold from the motor pool."), (vigil["uidn"]!.ToString(), vigil["vigilreport"]!.ToString()));
    }

    [Fact]
    public void HarassmentReportOnlyForAFemaleMemberAndInHerStatus()
    {
        // A male member is refused the harassment category with an alert.
        Assert.Contains("alert: Message: Only Female Employee can access this option.", Ummeed("100001", "ravi@123", 3).Await("alert: "));
        var phone = Ummeed("100002", "sunita@123", 3);
        phone.Await("== SexualHarasPage");
        phone.Do("type MessagePass Remarks made at the mess.");
        Assert.Contains("Your Report has been recorded Successfully.", Submit(phone, SendOtp(phone)));
        phone.Do("select eummedlistview 4");
        phone.Do("tap My Reports");
        Assert.Contains("Remarks made at the mess.", phone.Await("Status of Sexual Harassment Report:"));
    }

    [Fact]
    public void NotificationOpensItsLink()
    {
        var phone = App.Member("100001", "ravi@123");
        phone.Do("tap Notifications");
        phone.Do("tap Show Notifications");
        phone.Await("[1] Notification: annual medical examination");
        // Selecting the second notification opens its document link.
        Assert.StartsWith("open: http://circulars.example.org/medical.pdf\n", phone.Do("select notilist 1"));
    }

    [Fact]
    public void SuggestionAndFeedbackAreStoredAndBlankOnesAreNot()
    {
        var phone = Ummeed("100001", "ravi@123", 5);
        // The topic picker starts with an empty entry. Choosing a topic without writing text is
        // refused.
        phone.Await("picker topic:  | Welfare, Training");
        phone.Do("pick topic Training");
        Assert.Contains("Select a topic and write your suggestion.", phone.Do("tap Submit"));
        phone.Do("type SuggestionText More driving courses.");
        phone.Do("tap Submit");
        phone.Await("Your Suggestion has been submitted Successfully.");
        phone.Do("back");
        // Index 0 of the category list opens the feedback page, which refuses an empty send.
        phone.Do("select eummedlistview 0");
        Assert.Contains("Write your feedback first.", phone.Do("tap Send"));
        phone.Do("type feedback The app is useful.");
        phone.Do("tap Send");
        phone.Await("Thank you for your Feedback.");
        // Training, the second topic in the picker, is stored with suggID 2 together with the
        // suggestion text.
        Assert.Equal(("2", "More driving courses."), (Backend.Table("suggestions")[0]!["suggID"]!.ToString(), Backend.Table("suggestions")[0]!["suggestiontxt"]!.ToString()));
        Assert.Equal("The app is useful.", Assert.Single(Backend.Table("feedbacks"))!["feedbacktxt"]!.ToString());
    }
}
