using Device;
using evdedex.Models;
using evdedex.Views;
using Xunit;

public class ExServicemenTests
{
    /// <summary>An ex-serviceman's grievance from the home's form, then the admin signed in.</summary>
    static Phone AdminAfterForm()
    {
        var phone = App.Home();
        phone.Do("tap Ex-Serviceman Corner");
        App.ExmanForm(phone);
        return App.Member("900001", "admin@123", fresh: false);
    }

    static string Summary(Phone phone)
    {
        phone.Do("tap Ex-servicemen summary");
        return phone.Await("label: Total");
    }

    [Fact]
    public void ReplyIsTextedAndMovesTheGrievanceToReplied()
    {
        var phone = AdminAfterForm();
        Assert.Contains("link: Replied\nlabel: 0\nlink: Not Replied\nlabel: 1\nlabel: Total\nlabel: 1\n", Summary(phone));
        phone.Do("tap Not Replied");
        phone.Do("tap Show Not Replied");
        phone.Await("[0] Hari Lal | PPO-7781");
        phone.Do("select exmanrep 0");
        phone.Do("tap Show Grievance");
        phone.Await("[0] Pension not revised.");
        phone.Do("select exmanthread 0");
        phone.Await("No Data Found!!");
        phone.Do("type CommentReply Revised pension order issued.");
        Assert.Contains("alert: Message: Error: Try again later.", App.Lapsed(phone, "tap Send Reply"));
        phone.Do("tap Send Reply");
        phone.Await("alert: Message: Reply to Hari Lal has been sent through SMS Successfully.");
        Assert.Equal("9000000077: Revised pension order issued.", Assert.Single(Backend.Sms));
        phone.Do("back");
        phone.Do("back");
        phone.Do("back");
        Assert.Contains("link: Replied\nlabel: 1\nlink: Not Replied\nlabel: 0\n", Summary(phone));
        phone.Do("tap Replied");
        phone.Do("tap Show Replied");
        phone.Await("[0] Hari Lal | PPO-7781");
        phone.Do("select exmanrep 0");
        phone.Do("tap Show Grievance");
        phone.Await("[1] Revised pension order issued.");
    }

    [Fact]
    public void ThreadShowsGrievanceAndReplyOnTheirTwoSides()
    {
        new Phone();
        var selector = new MyDataTemplateSelectorExman();
        Assert.IsType<IncomingViewCellExman>(selector.SelectTemplate(new ExmanGrivDisplayModel { Griv = "Griv" }, null).CreateContent());
        Assert.IsType<OutgoingViewCellExman>(selector.SelectTemplate(new ExmanGrivDisplayModel { Griv = "Reply" }, null).CreateContent());
    }

    [Fact]
    public void ReplyPageShowsTheEarlierReplyWhenOpenedAgain()
    {
        var phone = AdminAfterForm();
        phone.Do("tap Ex-servicemen grievances");
        phone.Do("tap Show Grievances");
        phone.Await("[0] Hari Lal | Pension not revised.");
        phone.Do("select exmanlist 0");
        phone.Do("type CommentReply Revised pension order issued.");
        phone.Do("tap Send Reply");
        phone.Await("alert: Message: Reply to Hari Lal");
        phone.Do("back");
        phone.Do("tap Ex-servicemen grievances");
        phone.Do("tap Show Grievances");
        phone.Await("[0] Hari Lal");
        phone.Do("select exmanlist 0");
        Assert.Contains("label: Previous Reply:", phone.Await("[0] Revised pension order issued."));
    }
}
