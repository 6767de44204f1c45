// Backend stand-in: service particulars (salary, GPF, training, posting, APAR) and the transfer,
// training and deputation applications.
using System.Text.Json.Nodes;

public static partial class Backend
{
    static IEnumerable<JsonObject> Mine(string table, JsonObject me, string field = "uidn") => Rows(table).Where(r => Str(r, field) == Str(me, "uid"));

    static bool Eligible(JsonObject circular, JsonObject me) => circular["ranks"]!.AsArray().Any(r => r!.ToString() == Str(me, "rank"));

    /// <summary>Eligibility and application for a circular of the table; applications go to their own table.</summary>
    static void MapApplications(WebApplication app, string check, string apply, string circulars, string key, string applications)
    {
        JsonObject? Circular(string? id) => Rows(circulars).FirstOrDefault(c => Str(c, key) == id);
        app.MapGet(check, (HttpContext c) => Authorized(c, me =>
        {
            var circular = Circular(c.Request.Query.FirstOrDefault(q => q.Key.StartsWith("ref")).Value);
            return circular == null ? Json(new JsonArray()) : Json(new JsonArray(Eligible(circular, me) ? "eligible" : "noteligible"));
        }));
        app.MapGet(apply, (HttpContext c) => Authorized(c, me =>
        {
            var id = c.Request.Query.FirstOrDefault(q => q.Key.StartsWith("ref")).Value.ToString();
            var circular = Circular(id);
            if (circular == null || !Eligible(circular, me))
                return Results.StatusCode(403);
            if (Mine(applications, me).Any(a => Str(a, "refid") == id))
                return Results.BadRequest();
            Table(applications).Add(new JsonObject { ["uidn"] = Str(me, "uid"), ["refid"] = id, ["datesave"] = DateTime.Now.ToString("o") });
            return Results.StatusCode(201);
        }));
    }

    static void MapService(WebApplication app)
    {
        app.MapGet("/api/salary", (HttpContext c, string? month, string? year) => Authorized(c, me =>
            List(Mine("salary", me, "uid").Where(s => Str(s, "months") == month && Str(s, "year") == year))));
        app.MapGet("/api/gpfyear", (HttpContext c) => Authorized(c, me =>
            List(Mine("gpf", me, "uid").Select(g => Str(g, "fyear")).Distinct().Select(y => new JsonObject { ["fyear"] = y }))));
        app.MapGet("/api/gpf", (HttpContext c, string? fyear) => Authorized(c, me => List(Mine("gpf", me, "uid").Where(g => Str(g, "fyear") == fyear))));
        app.MapGet("/api/trgprof", (HttpContext c) => Authorized(c, me => List(Mine("trainings", me))));
        app.MapGet("/api/posting", (HttpContext c) => Authorized(c, me => List(Mine("postings", me))));
        app.MapGet("/api/apar", (HttpContext c) => Authorized(c, me => List(Mine("apar", me))));
        app.MapGet("/api/unitname", (HttpContext c) => Authorized(c, me =>
            List(Table("units").Select((u, i) => new JsonObject { ["idn"] = i + 1, ["unitnm"] = Str(u, "unitname") }))));
        app.MapGet("/api/transground", (HttpContext c) => Authorized(c, me => List(Table("tgrounds"))));
        // One pending application at a time.
        app.MapGet("/api/checkuidtfr", (HttpContext c) => Authorized(c, me =>
            Json(Mine("transfers", me).Any(t => Str(t, "status") == "Pending") ? "pending" : "eligible")));
        MapStore(app, "/api/transfersave", "transfers", (transfer, me) => { transfer["uidn"] = Str(me, "uid"); transfer["status"] = "Pending"; });
        app.MapGet("/api/trgcircular", (HttpContext c) => Authorized(c, me => List(Table("trgcirculars"))));
        app.MapGet("/api/deputationcircular", (HttpContext c) => Authorized(c, me => List(Table("depucirculars"))));
        MapApplications(app, "/api/trgelicheck", "/api/trgapply", "trgcirculars", "circularno", "trainingapps");
        MapApplications(app, "/api/depuelicheck", "/api/depualreadyapply", "depucirculars", "idn", "deputations");
    }
}
