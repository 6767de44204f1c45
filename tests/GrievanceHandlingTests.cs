/*
 * Drives the app one text command at a time to check how the grievance in the seed data is handled
 * by the officer it is addressed to, and how the admin dashboard counts it. Act signs in as that
 * officer, opens the grievance and picks an action from its sheet. Dashboard signs in as the admin
 * and waits for the counts. When a later sign-in must see what earlier steps stored, the tests
 * pass fresh: false.
 */
using Device;
using Xunit;

public class GrievanceHandlingTests
{
    /// <summary>The unit head opens the seeded grievance of Ravi Kumar and picks an action on it.</summary>
    static Phone Act(string action)
    {
        var phone = App.Member("100003", "arjun@123");
        phone.Do("tap Grievances to me");
        phone.Await("[0] Ravi Kumar | 100001");
        phone.Do("select msgLV 0");
        phone.Await("[0] Transport allowance not paid since August.");
        // This check also pins the action sheet: the first thread entry must offer exactly these
        // four labels in this order. Renaming any of them breaks every test that calls Act.
        Assert.Contains("sheet: Select Action.: Forward to Other officer, Reply to Complainent, Resolve the Grievance, Cancel", phone.Do("select grivthread 0"));
        // The action is chosen by its exact label in the sheet. Callers must therefore pass one of
        // the three non-Cancel labels verbatim, with its spelling as shown.
        phone.Do("choose " + action);
        return phone;
    }

    /// <summary>
    /// Signs in as the admin account and returns only once the Registrations label is drawn. fresh
    /// is handed straight to App.Member, so a test can open the dashboard after earlier steps have
    /// changed the data.
    /// </summary>
    static Phone Dashboard(bool fresh = true)
    {
        var phone = App.Member("900001", "admin@123", fresh);
        phone.Do("tap Dashboard");
        phone.Await("label: Registrations");
        return phone;
    }

    [Fact]
    public void OfficersReplyShowsInTheComplainantsStatus()
    {
        var phone = Act("Reply to Complainent");
        phone.Do("type ReplyText Paid with the December salary.");
        phone.Do("tap Send Reply");
        // Once the confirmation shows, the officer's thread lists the reply with its author and
        // the type Reply.
        Assert.Contains("Paid with the December salary. | By: Arjun Singh | Reply", phone.Await("Reply sent to the Complainant."));
        // The complainant signs in with fresh: false, so the check below sees the reply the
        // officer stored.
        phone = App.Member("100001", "ravi@123", fresh: false);
        phone.Do("tap Ummeed");
        phone.Await("[5] Suggestion Box");
        // Index 4 is the fifth entry of the category list, which was awaited up to [5]. The My
        // Grievances button is reached from that entry.
        phone.Do("select eummedlistview 4");
        phone.Do("tap My Grievances");
        // Unlike the officer's view above, the complainant's status view adds a To: column naming
        // whom the reply was addressed to.
        Assert.Contains("Paid with the December salary. | By: Arjun Singh | To: Ravi Kumar | Reply", phone.Await("Status of your Grievance:"));
    }

    [Fact]
    public void ResolvingChangesTheCounts()
    {
        var phone = Act("Resolve the Grievance");
        phone.Do("tap Confirm Resolve");
        phone.Await("Grievance resolved.");
        phone = Dashboard(fresh: false);
        phone.Do("tap Grievances");
        // Awaiting the last link of the summary makes sure the whole block is drawn before the
        // Contains check.
        var summary = phone.Await("link: Not Resolved");
        // Resolving the only grievance also counts it as replied. Before this step it appears
        // under Not Replied (see MonthWiseAndUnreadListTheGrievance). Afterwards the summary reads
        // Total 1, Replied 1, Not Replied 0, Resolved 1, Not Resolved 0, with each link or label
        // on its own line in this order.
        Assert.Contains("link: Total\nlabel: 1\nlabel: Replied\nlabel: 1\nlink: Not Replied\nlabel: 0\nlabel: Resolved\nlabel: 1\nlink: Not Resolved\nlabel: 0\n", summary);
    }

    [Fact]
    public void ForwardPutsTheGrievanceInTheOtherOfficersList()
    {
        var phone = Act("Forward to Other officer");
        // The officer search matches a lowercase fragment of the name.
        phone.Do("type SearchText meera");
        phone.Do("tap Search Name");
        phone.Await("[0] Meera Rao | 100004");
        phone.Do("select officerlist 0");
        phone.Do("type Remarks Please look into it.");
        phone.Do("tap Forward");
        phone.Await("Grievance forwarded to Meera Rao.");
        // The receiving officer signs in with fresh: false, so the forward is still stored and the
        // grievance shows in that officer's own list.
        phone = App.Member("100004", "meera@123", fresh: false);
        phone.Do("tap Grievances to me");
        phone.Await("[0] Ravi Kumar | 100001");
    }

    [Fact]
    public void DashboardCountsAndSummarySearch()
    {
        var phone = Dashboard();
        // Dashboard rows alternate between a title and its count, and the counts come from the
        // seed data alone: 5 registrations, 1 grievance, 1 vigilance report and 0 for the rest.
        // Only Grievances and Vigilance Reports are shown as links.
        Assert.Contains("label: Registrations\nlabel: 5\nlink: Grievances\nlabel: 1\nlink: Vigilance Reports\nlabel: 1\nlabel: Transfers\nlabel: 0\nlabel: Deputations\nlabel: 0\nlabel: Feedbacks\nlabel: 0\n",
            phone.Await("label: Feedbacks"));
        phone.Do("tap Grievances");
        phone.Await("link: Not Resolved");
        phone.Do("type SearchTxt ravi");
        phone.Do("tap Search");
        phone.Await("[0] Ravi Kumar | 100001");
        phone.Do("select grivSearch 0");
        // The page title line '== GrievanceDisplay' proves that selecting the search result opened
        // the grievance display page.
        Assert.Contains("== GrievanceDisplay", phone.Await("[0] Transport allowance not paid since August."));
    }

    [Fact]
    public void MonthWiseAndUnreadListTheGrievance()
    {
        var phone = Dashboard();
        phone.Do("tap Grievances");
        phone.Await("link: Not Replied");
        phone.Do("tap Not Replied");
        phone.Await("[0] Ravi Kumar | 100001");
        // back returns to the summary so that Total can be tapped next.
        phone.Do("back");
        phone.Do("tap Total");
        phone.Do("pick pickeryear 2026");
        // The month-wise list for the chosen year shows the single seeded grievance as a count of
        // 1 in its month.
        phone.Await("[0] November 2026 | 1");
        phone.Do("select monthlist 0");
        // The '== GrivAdminListPage' title shows that the month row leads to the admin's grievance
        // list.
        Assert.Contains("== GrivAdminListPage", phone.Await("[0] Ravi Kumar | 100001"));
    }

    [Fact]
    public void PendingPerOfficerLeadsToTheGrievances()
    {
        var phone = Dashboard();
        phone.Do("tap Grievances");
        phone.Await("link: Not Resolved");
        phone.Do("tap Not Resolved");
        phone.Do("tap Show Pending");
        // Open grievances are grouped per officer, and the one open grievance is counted against
        // its addressee.
        phone.Await("[0] Arjun Singh | 1");
        phone.Do("select pendinglist 0");
        phone.Do("tap Show Grievances");
        phone.Await("[0] Ravi Kumar | 100001");
    }

    [Fact]
    public void VigilanceReplyIsStoredTextedAndShownAgain()
    {
        var phone = Dashboard();
        phone.Do("tap Vigilance Reports");
        phone.Do("tap Show Reports");
        phone.Await("[0] Ration stores short in the unit canteen. | Ravi Kumar");
        phone.Do("select vigillist 0");
        phone.Do("type CommentReply Stores audited; action taken.");
        // The first send goes through App.Lapsed and must show the error alert. The second, plain
        // tap must succeed. Assert.Single on the SMS list then requires that the failed attempt
        // sent no text.
        Assert.Contains("alert: Message: Error: Try again later.", App.Lapsed(phone, "tap Send Reply"));
        phone.Do("tap Send Reply");
        phone.Await("alert: Message: Reply to Ravi Kumar has been sent through SMS Successfully.");
        // Each SMS entry reads '<mobile>: <text>', and this reply goes to the reporter's
        // registered number.
        Assert.Equal("9000000001: Stores audited; action taken.", Assert.Single(Backend.Sms));
        phone.Do("tap Vigilance Reports");
        phone.Do("tap Show Reports");
        phone.Await("[0] Ration stores");
        phone.Do("select vigillist 0");
        // Reopening the report from the list shows the stored reply as its first thread line.
        phone.Await("[0] Stores audited; action taken.");
    }
}
