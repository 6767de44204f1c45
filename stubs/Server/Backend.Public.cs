// Backend stand-in: register (a login password by SMS), forgot password, the ex-servicemen's form.
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

public static partial class Backend
{
    static bool SameDate(string? a, string? b) =>
        DateTime.TryParseExact(a, "d/M/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var x)
        && DateTime.TryParseExact(b, "d/M/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var y) && x == y;

    static int NextNumber(string table) => Rows(table).Select(r => int.TryParse(Str(r, "slno"), out var n) ? n : 0).DefaultIfEmpty(0).Max() + 1;

    static void MapPublic(WebApplication app)
    {
        app.MapGet("/api/otpgen", (string? mobno, string? dob) =>
        {
            var member = Rows("members").FirstOrDefault(m => Str(m, "mobile") == mobno && SameDate(Str(m, "dob"), dob));
            if (member == null)
                return Json("No member found with this Mobile No. and Date of Birth.");
            var password = Convert.ToHexString(RandomNumberGenerator.GetBytes(4)).ToLowerInvariant();
            member["password"] = password;
            SendSms(Str(member, "mobile"), "Your User ID for EvdeDex App is " + Str(member, "uid") + " and your password is " + password);
            return Json("Your Login Code has been sent to your Registered Mobile No.");
        });
        app.MapGet("/api/forgotpw", (string? uid, string? mobno) =>
            List(Rows("members").Where(m => Str(m, "uid") == uid && Str(m, "mobile") == mobno)
                .Select(m => new JsonObject { ["unam"] = Str(m, "uid"), ["passo"] = Str(m, "password"), ["mobno"] = Str(m, "mobile") })));
        app.MapPost("/api/exmangrivsubmit", (JsonObject griv) =>
        {
            griv["slno"] = NextNumber("exmangrivs").ToString();
            Table("exmangrivs").Add(griv);
            return Json("OK");
        });
    }
}
