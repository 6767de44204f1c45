/*
 * Checks a member's service screens and the applications that need a check first. It covers
 * salary, GPF and career records chosen by month or year, a transfer confirmed by an OTP texted to
 * the member, and training and deputation applications that are refused once already filed. Each
 * test signs in afresh and checks results both on screen and in Backend tables.
 */
using System.Text.RegularExpressions;
using Device;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void ServiceParticularsShowTheMembersFiguresForTheChosenMonthAndYear()
    {
        var phone = App.Member("100001", "ravi@123");
        phone.Do("tap Service particulars");
        phone.Do("pick month November");
        phone.Do("pick year 2026");
        phone.Do("tap Get Salary");
        // The row is internally consistent. Gross Pay = Basic + DA + HRA = 26300 + 13150 + 6312 =
        // 45762. Net Payable = Gross − Deductions = 45762 − 5491 = 40271.
        Assert.Contains("[0] Basic Pay: 26300 | DA: 13150 | HRA: 6312 | Gross Pay: 45762 | Deductions: 5491 | Net Payable: 40271", phone.Await("Net Payable"));
        phone.Do("pick year 2025");
        phone.Do("tap Get Salary");
        // Changing only the year loads different figures for the same month.
        phone.Await("[0] Basic Pay: 25500");
        phone.Do("tap GPF");
        // The GPF year picker starts with an empty entry, followed by the two years offered.
        Assert.Contains("picker gpfyear:  | 2024-25, 2025-26", phone.Await("2025-26"));
        phone.Do("pick gpfyear 2024-25");
        phone.Do("tap Get GPF");
        // Closing Balance follows Opening + Deposit − Withdrawal + Interest: 120000 + 36000 − 0 +
        // 10200 = 166200.
        phone.Await("[0] Opening Balance: 120000 | Deposit: 36000 | Advance / Withdrawal: 0 | Interest: 10200 | Closing Balance: 166200");
        phone.Do("tap Training");
        phone.Do("tap Courses");
        phone.Do("tap Postings");
        phone.Do("tap APAR");
        // After the four tabs are tapped, the screen must hold rows from the APAR, course and
        // posting lists, and no Weapon Handling row.
        var screen = phone.Await("[1] Outstanding | 2026");
        Assert.Contains("[1] Driving Course | Passed (A)", screen);
        Assert.Contains("[1] 14 Bn | Constable", screen);
        Assert.DoesNotContain("Weapon Handling", screen);
    }

    [Fact]
    public void TransferWithOtpIsStoredAndASecondIsRefusedAsPending()
    {
        var phone = App.Member("100001", "ravi@123");
        phone.Do("tap Transfer");
        phone.Do("tap Apply for Transfer");
        // The wait lets the application page settle before eligibility is checked.
        phone.Do("wait 1");
        phone.Do("tap Check Eligibility");
        phone.Await("You can proceed to apply..");
        foreach (var command in new[] { "pick choice1 22 Bn", "pick choice2 Headquarters", "pick choice3 14 Bn", "pick grou Medical", "type Treason Treatment of my mother.", "tap Proceed", "tap Send OTP" })
            phone.Do(command);
        phone.Await("OTP sent Successfully to your Registered Mobile");
        // The OTP is the six digits between 'is ' and a full stop in the newest SMS.
        phone.Do("type otpverify " + Regex.Match(Backend.Sms.Last(), @"is (\d{6})\.").Groups[1].Value);
        phone.Do("tap Save Transfer");
        phone.Await("Your Transfer Application Is Saved Successfully");
        var transfer = Assert.Single(Backend.Table("transfers"))!;
        // The stored row keeps the first two choices and the ground as picked.
        Assert.Equal(("22 Bn", "Headquarters", "Medical"), (transfer["cho1"]!.ToString(), transfer["cho2"]!.ToString(), transfer["ground1"]!.ToString()));
        phone.Do("back");
        phone.Do("tap Transfer");
        phone.Do("tap Apply for Transfer");
        phone.Do("wait 1");
        phone.Do("tap Check Eligibility");
        // While the first application is stored, a second one is refused as pending at the
        // eligibility check.
        phone.Await("Error: Your previous application is pending for decision.");
    }

    [Fact]
    public void TrainingCourseIsEligibleAppliedThenAlreadyApplied()
    {
        var phone = App.Member("100001", "ravi@123");
        phone.Do("tap Training courses");
        phone.Await("[1] Senior Command Course | TRG/02/2026");
        phone.Do("select trglist 1");
        phone.Do("wait 1.5");
        phone.Do("tap Check Eligibility");
        // After a refusal, the page still offers Check Eligibility.
        Assert.Contains("button: Check Eligibility\n", phone.Await("You are NOT eligible for this Training / Course."));
        phone.Do("back");
        // The loop runs twice on the same course. The first Apply stores the application, and the
        // second is refused as already submitted, so trainingapps ends with one row.
        for (var i = 0; i < 2; i++)
        {
            phone.Do("select trglist 0");
            phone.Do("wait 1.5");
            phone.Do("tap Check Eligibility");
            phone.Await("You are eligible for this Training / Course.");
            phone.Do("tap Apply");
            phone.Await(i == 0 ? "You Willingness has been submitted successfully." : "You have ALREADY submitted Willingness for this Training / Course.");
            phone.Do("back");
            phone.Do("select trglist 1");
            phone.Do("back");
        }
        Assert.Single(Backend.Table("trainingapps"));
    }

    [Fact]
    public void DeputationIsEligibleAppliedThenAlreadyApplied()
    {
        var phone = App.Member("100003", "arjun@123");
        phone.Do("tap Deputation");
        phone.Await("[1] Deputation to the Intelligence Bureau | Kolkata");
        phone.Do("select depulist 0");
        phone.Do("tap Check Eligibility");
        // Eligibility is decided per deputation: the first entry is refused and the second is
        // allowed.
        phone.Await("You are NOT eligible for this Deputation.");
        phone.Do("select depulist 1");
        phone.Do("tap Check Eligibility");
        phone.Await("You are eligible for this Deputation.");
        phone.Do("tap Apply");
        phone.Await("Your application for Deputation has been submitted successfully.");
        // After applying, the eligibility check still passes; only Apply reports the earlier
        // application.
        phone.Do("tap Check Eligibility");
        phone.Do("tap Apply");
        phone.Await("You have ALREADY applied for this Deputation.");
        Assert.Single(Backend.Table("deputations"));
    }
}
