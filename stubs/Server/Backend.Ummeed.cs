// Backend stand-in: Ummeed (grievances, vigilance and harassment reports with their status),
// circulars, suggestions and feedback.
using System.Text.Json.Nodes;

public static partial class Backend
{
    static JsonObject Admin() => Rows("members").First(m => m["admin"] != null);

    static JsonObject HeadOf(string unit) =>
        Member(Str(Rows("units").FirstOrDefault(u => Str(u, "unitname") == unit), "head")) ?? Admin();

    /// <summary>Stores a posted row for the signed-in member, numbered in its table.</summary>
    static void MapStore(WebApplication app, string path, string table, Action<JsonObject, JsonObject> fill) =>
        app.MapPost(path, (HttpContext c, JsonObject row) => Authorized(c, me =>
        {
            var number = NextNumber(table).ToString();
            row["sln"] = number; row["slno"] = number;
            fill(row, me);
            Table(table).Add(row);
            return Json("OK");
        }));

    static void MapUmmeed(WebApplication app)
    {
        app.MapGet("/api/ummedcategory", (HttpContext c) => Authorized(c, me => List(Table("ummedcategories"))));
        app.MapGet("/api/malefemale", (HttpContext c) => Authorized(c, me =>
            Json(new JsonArray(new JsonObject { ["maleFemale"] = Str(me, "gender") == "F" ? "Pass" : "Fail" }))));
        app.MapGet("/api/grivcategory", (HttpContext c) => Authorized(c, me => List(Table("grivcategories"))));
        app.MapGet("/api/notification", (HttpContext c) => Authorized(c, me => List(Table("circulars"))));
        app.MapGet("/api/suggtopic", (HttpContext c) => Authorized(c, me => List(Table("suggtopics"))));
        app.MapGet("/api/owngriv", (HttpContext c) => Authorized(c, me => List(Rows("grivs").Where(g => Str(g, "uidn") == Str(me, "uid")))));
        app.MapGet("/api/ownwomen", (HttpContext c) => Authorized(c, me => List(Rows("harass").Where(g => Str(g, "uidn") == Str(me, "uid")))));
        // A grievance goes to the head of the member's unit, or to the admin when direct.
        MapStore(app, "/api/grivsave", "grivs", (griv, me) =>
        {
            var to = Str(griv, "direct") == "YES" ? Admin() : HeadOf(Str(me, "unit"));
            griv["uidn"] = Str(me, "uid");
            griv["fordbyname"] = Str(me, "name"); griv["ford11"] = Str(me, "uid"); griv["unit11"] = Str(me, "unit");
            griv["fordtoname"] = Str(to, "name"); griv["ford2"] = Str(to, "uid"); griv["unit22"] = Str(to, "unit");
            griv["flag"] = "Pending";
        });
        MapStore(app, "/api/vigilsave", "vigils", (vigil, me) =>
        {
            vigil["uidn"] = Str(me, "uid"); vigil["nameex"] = Str(me, "name"); vigil["mobile"] = Str(me, "mobile");
        });
        MapStore(app, "/api/womensave", "harass", (report, me) =>
        {
            report["uidn"] = Str(me, "uid");
            report["fordbyname"] = Str(me, "name"); report["ford11"] = Str(me, "uid"); report["unit11"] = Str(me, "unit");
            report["fordtoname"] = ""; report["ford22"] = ""; report["unit22"] = "";
        });
        MapStore(app, "/api/suggsave", "suggestions", (suggestion, me) => suggestion["uidno"] = Str(me, "uid"));
        MapStore(app, "/api/feedbacksave", "feedbacks", (feedback, me) => feedback["uidno"] = Str(me, "uid"));
    }
}
