// Backend stand-in: the public news home's lists.
public static partial class Backend
{
    static void MapNews(WebApplication app)
    {
        app.MapGet("/api/buttonlinks", () => List(Table("links")));
        app.MapGet("/api/newsimage", () => List(Table("newsimages")));
        app.MapGet("/api/newsmore", () => List(Table("news")));
    }
}
