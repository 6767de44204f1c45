// Backend stand-in: grievance handling (addressed to me, thread, reply, forward, resolve), the
// admin's dashboard counts and lists, and vigilance replies.
using System.Text.Json.Nodes;

public static partial class Backend
{
    static IEnumerable<JsonObject> Originals() => Rows("grivs").Where(g => Str(g, "inout") == "IN");

    static IEnumerable<JsonObject> Actions(JsonObject griv) =>
        Rows("grivs").Where(g => Str(g, "grivID") == Str(griv, "grivID") && Str(g, "inout") != "IN");

    /// <summary>The officers a grievance was sent or forwarded to.</summary>
    static bool AddressedTo(JsonObject griv, string uid) =>
        Str(griv, "ford2") == uid || Actions(griv).Any(a => Str(a, "inout") == "FORWARD" && Str(a, "ford2") == uid);

    static bool Resolved(JsonObject griv) => Str(griv, "flag") == "Resolved";

    static DateTime Saved(JsonObject row, string field) => DateTime.Parse(Str(row, field));

    /// <summary>A member as the name lists read them.</summary>
    static JsonObject Person(string uid)
    {
        var m = Member(uid);
        return new JsonObject
        {
            ["uidn"] = uid, ["uname"] = Str(m, "name"), ["utype"] = Str(m, "name"), ["punit"] = Str(m, "unit"),
            ["rank1"] = Str(m, "rank"), ["mobno"] = Str(m, "mobile")
        };
    }

    static IResult Complainants(IEnumerable<JsonObject> grivs) => List(grivs.Select(g => Str(g, "uidn")).Distinct().Select(Person));

    static bool Matches(JsonObject member, string? text) =>
        !string.IsNullOrWhiteSpace(text) && (Str(member, "uid") == text.Trim() || Str(member, "name").Contains(text.Trim(), StringComparison.OrdinalIgnoreCase));

    static void MapGrievances(WebApplication app)
    {
        void Get(string path, Func<HttpContext, JsonObject, IResult> answer) =>
            app.MapGet(path, (HttpContext c) => Authorized(c, me => answer(c, me)));
        string Query(HttpContext c, string name) => c.Request.Query[name].ToString();

        Get("/api/grivtome", (c, me) => Complainants(Originals().Where(g => AddressedTo(g, Str(me, "uid")))));
        Get("/api/grivdetails", (c, me) => List(Rows("grivs").Where(g => Str(g, "uidn") == Query(c, "uid"))));
        app.MapPost("/api/grivaction", (HttpContext c, JsonObject action) => Authorized(c, me =>
        {
            var griv = Originals().FirstOrDefault(g => Str(g, "grivID") == Str(action, "grivID"));
            var inout = Str(action, "inout");
            var to = Member(inout == "FORWARD" ? Str(action, "recedID") : Str(griv, "uidn"));
            if (griv == null || to == null || !new[] { "REPLY", "FORWARD", "RESOLVED" }.Contains(inout))
                return Results.BadRequest();
            var number = NextNumber("grivs").ToString();
            Table("grivs").Add(new JsonObject
            {
                ["grivID"] = Str(griv, "grivID"), ["uidn"] = Str(griv, "uidn"), ["girevance"] = Str(action, "girevance"),
                ["datesv"] = Str(action, "datesv"), ["inout"] = inout, ["sln"] = number, ["slno"] = number,
                ["fordbyname"] = Str(me, "name"), ["ford11"] = Str(me, "uid"), ["unit11"] = Str(me, "unit"),
                ["fordtoname"] = Str(to, "name"), ["ford2"] = Str(to, "uid"), ["unit22"] = Str(to, "unit"),
                ["flag"] = inout == "REPLY" ? "Reply" : inout == "FORWARD" ? "Forwarded" : "Resolved"
            });
            if (inout == "RESOLVED")
                griv["flag"] = "Resolved";
            return Json("OK");
        }));
        Get("/api/searchofficer", (c, me) => List(Rows("members").Where(m => Str(m, "uid") != Str(me, "uid") && Matches(m, Query(c, "text")))
            .Select(m => Person(Str(m, "uid")))));
        Get("/api/grivsummary", (c, me) =>
        {
            var grivs = Originals().ToList();
            int answered = grivs.Count(g => Actions(g).Any()), resolved = grivs.Count(Resolved);
            return Json(new JsonArray(new JsonObject
            {
                ["TotalGriv"] = grivs.Count.ToString(), ["Attended"] = answered.ToString(), ["unattended"] = (grivs.Count - answered).ToString(),
                ["Resolved"] = resolved.ToString(), ["NotResolved"] = (grivs.Count - resolved).ToString()
            }));
        });
        Get("/api/grivsearch", (c, me) => Complainants(Originals().Where(g => Matches(Member(Str(g, "uidn"))!, Query(c, "text")))));
        Get("/api/grivmonthwise", (c, me) => List(Originals().Where(g => Saved(g, "datesv").Year.ToString() == Query(c, "year"))
            .GroupBy(g => Saved(g, "datesv").Month).OrderBy(m => m.Key).Select(m => new JsonObject
            {
                ["GrivTotal"] = m.Count().ToString(), ["MonthYear"] = new DateTime(2000, m.Key, 1).ToString("MMMM") + " " + Query(c, "year"),
                ["Month_"] = m.Key.ToString(), ["Year_"] = Query(c, "year"), ["Flag"] = "ALL"
            })));
        Get("/api/grivadminmonth", (c, me) => Complainants(Originals().Where(g =>
            Saved(g, "datesv").Month.ToString() == Query(c, "month") && Saved(g, "datesv").Year.ToString() == Query(c, "year"))));
        Get("/api/grivunread", (c, me) => Complainants(Originals().Where(g => !Actions(g).Any())));
        Get("/api/grivpendingrefresh", (c, me) => Json("OK"));
        Get("/api/grivpending", (c, me) => List(Rows("members")
            .Select(m => (Officer: m, Pending: Originals().Count(g => !Resolved(g) && AddressedTo(g, Str(m, "uid")))))
            .Where(o => o.Pending > 0).Select(o => new JsonObject
            {
                ["UID_"] = Str(o.Officer, "uid"), ["pending"] = o.Pending.ToString(), ["Name_"] = Str(o.Officer, "name"), ["Rank_"] = Str(o.Officer, "rank")
            })));
        Get("/api/grivforunithead", (c, me) => Complainants(Originals().Where(g => !Resolved(g) && AddressedTo(g, Query(c, "uid")))));
        Get("/api/totalcount", (c, me) => Json(new JsonArray(new JsonObject
        {
            ["RegTotal"] = Table("members").Count.ToString(), ["GrivTotal"] = Originals().Count().ToString(),
            ["VigilTotal"] = Table("vigils").Count.ToString(), ["TransferTotal"] = Table("transfers").Count.ToString(),
            ["DepuTotal"] = Table("deputations").Count.ToString(), ["FeedbackTotal"] = Table("feedbacks").Count.ToString()
        })));
        Get("/api/vigildetails", (c, me) => List(Rows("vigils").Select(v =>
        {
            var person = Person(Str(v, "uidn"));
            return new JsonObject
            {
                ["uidn"] = Str(v, "uidn"), ["pname"] = Str(person, "uname"), ["rank1"] = Str(person, "rank1"), ["punit"] = Str(person, "punit"),
                ["vigilreport"] = Str(v, "vigilreport"), ["datesubmit"] = Str(v, "datesubmit"), ["idno"] = Str(v, "slno"), ["mobno"] = Str(person, "mobno")
            };
        })));
        MapStore(app, "/api/vigilreply", "vigilreplies", (reply, me) => reply["fmid"] = Str(me, "uid"));
        Get("/api/vigilreplydis", (c, me) => List(Rows("vigilreplies").Where(r => Str(r, "toid") == Query(c, "toid") && Str(r, "fmid") == Query(c, "fmid"))));
    }
}
