// Backend stand-in: harassment reports for the admin with the replies, and the inbox / update zone.
using System.Text.Json.Nodes;

public static partial class Backend
{
    static void MapMessages(WebApplication app)
    {
        app.MapGet("/api/womenlist", (HttpContext c) => Authorized(c, me => List(Rows("harass").Where(r => Str(r, "inouts") == "IN")
            .Select(r => Str(r, "uidn")).Distinct().Select(uid => Person(uid)).Select(p => new JsonObject
            {
                ["uidn"] = Str(p, "uidn"), ["sname"] = Str(p, "uname"), ["punit"] = Str(p, "punit"), ["mobno"] = Str(p, "mobno")
            }))));
        app.MapGet("/api/womenharasrepo", (HttpContext c, string? uid) => Authorized(c, me => List(Rows("harass").Where(r => Str(r, "uidn") == uid))));
        // A reply goes to the member who reported, so it shows on her side of the thread.
        MapStore(app, "/api/womenreply", "harass", (reply, me) =>
        {
            var to = Member(Str(reply, "recedid"));
            reply["fordbyname"] = Str(me, "name"); reply["ford11"] = Str(me, "uid"); reply["unit11"] = Str(me, "unit");
            reply["fordtoname"] = Str(to, "name"); reply["ford22"] = Str(to, "uid"); reply["unit22"] = Str(to, "unit");
        });
        MapStore(app, "/api/messageuser", "messages", (message, me) => message["fmid"] = Str(me, "uid"));
        MapStore(app, "/api/messageall", "messages", (message, me) => { message["fmid"] = Str(me, "uid"); message["toid"] = ""; });
        app.MapGet("/api/inbox", (HttpContext c) => Authorized(c, me => List(Rows("messages")
            .Where(m => Str(m, "toid") == Str(me, "uid") || Str(m, "forall") == "yes").Reverse().Select(m =>
            {
                var from = Person(Str(m, "fmid"));
                var row = (JsonObject)m.DeepClone();
                row["utype"] = Str(from, "uname"); row["rank1"] = Str(from, "rank1"); row["punit"] = Str(from, "punit");
                return row;
            }))));
    }
}
