/*
 * Checks two admin-to-member channels. A reply to a harassment report is both texted to the
 * reporter and shown in her report status. An inbox message goes either to one member ID or, with
 * the second switch on, to every inbox. Each test sends as the admin, then signs in as the
 * receiving member with fresh: false to read the result.
 */
using Device;
using Xunit;

public class InboxAndHarassmentTests
{
    [Fact]
    public void AdminRepliesToAHarassmentReportAndTheMemberSeesIt()
    {
        var phone = App.Member("900001", "admin@123");
        phone.Do("tap Harassment reports");
        phone.Do("tap Show Reports");
        phone.Await("[0] Sunita Devi | 100002");
        phone.Do("select womenlist 0");
        phone.Await("[0] Unwelcome remarks during night duty.");
        phone.Do("select womenreports 0");
        phone.Do("type MessagePass An inquiry committee has been set up.");
        phone.Do("tap Send Reply");
        phone.Await("alert: Message: Reply Sent Successfully.");
        // Exactly one SMS must be sent, carrying the reply to the reporter's number.
        Assert.Equal("9000000002: An inquiry committee has been set up.", Assert.Single(Backend.Sms));
        phone = App.Member("100002", "sunita@123", fresh: false);
        phone.Do("tap Ummeed");
        phone.Await("[5] Suggestion Box");
        phone.Do("select eummedlistview 4");
        phone.Do("tap My Reports");
        // The reply appears in the status as the line with index [1].
        Assert.Contains("[1] An inquiry committee has been set up.", phone.Await("Status of Sexual Harassment Report:"));
    }

    [Fact]
    public void MessagesReachOneMemberOrEveryInbox()
    {
        var phone = App.Member("900001", "admin@123");
        phone.Do("tap Inbox");
        phone.Do("tap Update Zone");
        phone.Do("type UidNo 100001");
        phone.Do("type MessagePass Collect your ID card.");
        phone.Do("type URLink http://www.example.org/id-card");
        phone.Do("tap Send Message");
        phone.Await("alert: Message: Message Sent Successfully.");
        // Turning on the second switch makes the next message reach all members; the last block
        // confirms that the first message stays with its one recipient.
        phone.Do("toggle TrueFalseS2");
        phone.Do("type MessagePass Parade on Sunday.");
        // A URLink with no text clears the link, so the broadcast carries none and selecting it
        // later opens nothing.
        phone.Do("type URLink");
        phone.Do("tap Send Message");
        phone.Await("alert: Message: Message Sent Successfully.");

        phone = App.Member("100001", "ravi@123", fresh: false);
        phone.Do("tap Inbox");
        // The newest message is listed first, so the earlier single-member message sits at [1].
        var inbox = phone.Await("[1] Collect your ID card. | Portal Admin");
        Assert.Contains("[0] Parade on Sunday. | Portal Admin", inbox);
        Assert.StartsWith("open: http://www.example.org/id-card\n", phone.Do("select inboxlist 1"));
        // A message sent without a link opens nothing when selected.
        Assert.DoesNotContain("open:", phone.Do("select inboxlist 0"));

        phone = App.Member("100002", "sunita@123", fresh: false);
        phone.Do("tap Inbox");
        Assert.DoesNotContain("Collect your ID card.", phone.Await("[0] Parade on Sunday."));
    }
}
