// Stand-in for the phone (Android is not here): the Xamarin.Forms platform services. Work for the
// UI runs on one main thread, the Phone's; timers fire for real; opening a link prints it.
using System.Collections.Concurrent;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Device;

/// <summary>The main thread's queue; also the SynchronizationContext that awaits come back to.</summary>
public class MainLoop : SynchronizationContext
{
    readonly BlockingCollection<Action> queue = new();
    public readonly int ThreadId = Environment.CurrentManagedThreadId;

    public bool OnMainThread => Environment.CurrentManagedThreadId == ThreadId;
    public void Enqueue(Action action) => queue.Add(action);
    public override void Post(SendOrPostCallback d, object? state) => queue.Add(() => d(state));

    /// <summary>Runs one queued action, waiting at most the given time for it.</summary>
    public bool RunOne(TimeSpan wait)
    {
        if (!queue.TryTake(out var action, wait))
            return false;
        action();
        return true;
    }
}

class PhoneServices : IPlatformServices, ISystemResourcesProvider
{
    readonly MainLoop loop;
    readonly Action<string> show;

    public PhoneServices(MainLoop loop, Action<string> show)
    {
        this.loop = loop;
        this.show = show;
    }

    public bool IsInvokeRequired => !loop.OnMainThread;
    public string RuntimePlatform => Xamarin.Forms.Device.Android;
    public OSAppTheme RequestedTheme => OSAppTheme.Light;

    public void BeginInvokeOnMainThread(Action action) => loop.Enqueue(action);
    public void OpenUriAction(Uri uri) => show("open: " + uri.OriginalString);

    public void StartTimer(TimeSpan interval, Func<bool> callback)
    {
        Timer? timer = null;
        timer = new Timer(_ => loop.Enqueue(() =>
        {
            if (!callback())
                timer!.Dispose();
        }), null, interval, interval);
    }

    public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
    public string GetHash(string input) => Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(input)));
    /// <summary>
    /// This returns the SHA-256 hex digest, unlike Xamarin.Forms on Android, whose GetMD5Hash gives
    /// an MD5 digest.
    /// </summary>
    public string GetMD5Hash(string input) => GetHash(input);
    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
    public Color GetNamedColor(string name) => Color.Default;
    public Ticker CreateTicker() => new PhoneTicker();
    public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);
    public IIsolatedStorageFile GetUserStoreForApplication() => new NoStorage();
    public void QuitApplication() => show("quit");
    /// <summary>
    /// Every view measures 100 by 20 whatever its content, so layout sizes differ from a device's.
    /// </summary>
    public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));
    public IResourceDictionary GetSystemResources() => new ResourceDictionary();

    /// <summary>The phone keeps no files: images are never loaded, so nothing is cached.</summary>
    class NoStorage : IIsolatedStorageFile
    {
        public Task CreateDirectoryAsync(string path) => Task.CompletedTask;
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(false);
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(false);
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => throw new FileNotFoundException(path);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(Stream.Null);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(Stream.Null);
    }

    class PhoneTicker : Ticker
    {
        /// <summary>
        /// The ticker never starts, so Forms animations get no frames here, unlike a device.
        /// </summary>
        protected override void EnableTimer() { }
        protected override void DisableTimer() { }
    }
}
