// Backend stand-in: the ex-servicemen's grievances for the admin, with replies and counts.
using System.Text.Json.Nodes;

public static partial class Backend
{
    static bool Replied(JsonObject griv) => Rows("exmanreplies").Any(r => Str(r, "idexman") == Str(griv, "slno"));

    static IResult ExmanList(bool replied) => List(Rows("exmangrivs").Where(g => Replied(g) == replied).Select(g => new JsonObject
    {
        ["GrivID"] = Str(g, "slno"), ["PPO"] = Str(g, "ppono"), ["Name"] = Str(g, "nnam"), ["LastRank"] = Str(g, "ranklast"),
        ["UnitLast"] = Str(g, "unitlast"), ["MobileNo"] = Str(g, "mmob"), ["dofbirth"] = Str(g, "dofbirth"), ["dofr"] = Str(g, "dofr")
    }));

    /// <summary>The PPO's grievances ("Griv") and the replies to them, in date order.</summary>
    static IResult ExmanThread(string? ppo, bool replied) => List(Rows("exmangrivs").Where(g => Str(g, "ppono") == ppo && Replied(g) == replied)
        .SelectMany(g => new[] { new JsonObject { ["Griv"] = "Griv", ["datesave"] = Str(g, "datesave"), ["grivreport"] = Str(g, "grivreport"), ["ppono"] = ppo, ["slno"] = Str(g, "slno") } }
            .Concat(Rows("exmanreplies").Where(r => Str(r, "idexman") == Str(g, "slno")).Select(r => new JsonObject
            {
                ["Griv"] = "Reply", ["datesave"] = Str(r, "datesave"), ["grivreport"] = Str(r, "replytext"), ["ppono"] = ppo, ["slno"] = Str(g, "slno")
            })))
        .OrderBy(row => Saved(row, "datesave")));

    static void MapExman(WebApplication app)
    {
        app.MapGet("/api/exmangrivs", (HttpContext c) => Authorized(c, me => List(Table("exmangrivs"))));
        MapStore(app, "/api/exmanreply", "exmanreplies", (reply, me) => reply["senderuid"] = Str(me, "uid"));
        app.MapGet("/api/exmanreplydis", (HttpContext c, string? slno) => Authorized(c, me => List(Rows("exmanreplies").Where(r => Str(r, "idexman") == slno))));
        app.MapGet("/api/exmansummary", (HttpContext c) => Authorized(c, me =>
        {
            var grivs = Rows("exmangrivs").ToList();
            var replied = grivs.Count(Replied);
            return Json(new JsonArray(new JsonObject
            {
                ["RepliedCount"] = replied.ToString(), ["NotRepliedcont"] = (grivs.Count - replied).ToString(), ["Total"] = grivs.Count.ToString()
            }));
        }));
        app.MapGet("/api/exmanreplied", (HttpContext c) => Authorized(c, me => ExmanList(true)));
        app.MapGet("/api/exmannotreplied", (HttpContext c) => Authorized(c, me => ExmanList(false)));
        app.MapGet("/api/exmanrepliedis", (HttpContext c, string? ppo) => Authorized(c, me => ExmanThread(ppo, true)));
        app.MapGet("/api/exmannotrepliedis", (HttpContext c, string? ppo) => Authorized(c, me => ExmanThread(ppo, false)));
    }
}
