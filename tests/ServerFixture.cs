using System.Net;
using System.Net.Sockets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the backend stand-in in-process on a free loopback port once, and points every
/// HttpClient at it through the proxy setting.
/// </summary>
public static class ServerFixture
{
    static readonly object Started = Start();

    static object Start()
    {
        var url = "http://127.0.0.1:" + FreePort();
        var app = Backend.Start(url);
        HttpClient.DefaultProxy = new WebProxy(url);
        return app;
    }

    /// <summary>A loopback port that nothing listens on.</summary>
    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>Makes sure the server runs and holds only the seeded data.</summary>
    public static void Reset()
    {
        _ = Started;
        Backend.Reset();
    }
}
