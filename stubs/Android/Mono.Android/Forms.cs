// Stand-in for Xamarin.Forms.Platform.Android (the Android part of Xamarin.Forms, not available here):
// Forms.Init installs the device services that Xamarin.Forms' core (used for real) asks of a platform, and
// FormsAppCompatActivity loads the Forms application. The phone (Android.StandIn.Phone) shows its pages on
// the console instead of rendering them.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.StandIn;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static readonly object alertSubscriber = new object();

        /// <summary>
        /// The activity and bundle are not used here; on Android, Init keeps the activity as the
        /// context for resources and display information.
        /// </summary>
        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            var phone = Phone.Running;
            Device.PlatformServices = new PhonePlatformServices(phone.MainThread);
            Device.Info = new PhoneDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, PhoneSystemResourcesProvider>();

            // Page.DisplayAlert / DisplayActionSheet reach the platform through these messages once the
            // page is platform-enabled (the phone enables the pages it shows).
            MessagingCenter.Unsubscribe<Page, AlertArguments>(alertSubscriber, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(alertSubscriber, Page.ActionSheetSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(alertSubscriber, Page.AlertSignalName, (page, args) => Phone.Running.ShowAlert(new PhoneAlert(args)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(alertSubscriber, Page.ActionSheetSignalName, (page, args) => Phone.Running.ShowAlert(new PhoneAlert(args)));
        }
    }

    class PhonePlatformServices : IPlatformServices
    {
        readonly MainThread mainThread;

        public PhonePlatformServices(MainThread mainThread) { this.mainThread = mainThread; }

        public bool IsInvokeRequired => SynchronizationContext.Current != mainThread;

        /// <summary>
        /// Always Light here, whatever the system setting; on Android, the requested theme follows
        /// the device's night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => mainThread.Post(_ => action(), null);

        public Ticker CreateTicker() => new PhoneTicker(mainThread);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        // Text sizes of an Android phone, in scaled pixels.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 12,
            NamedSize.Medium => 14,
            NamedSize.Large => 18,
            NamedSize.Body => 16,
            NamedSize.Caption => 12,
            NamedSize.Header => 96,
            NamedSize.Title => 24,
            NamedSize.Subtitle => 16,
            _ => 14
        };

        /// <summary>
        /// Every name gives Color.Default here; on Android, the platform's named colors resolve to
        /// actual colors.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using var client = new HttpClient();
            var response = await client.GetAsync(uri, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync(cancellationToken);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new PhoneIsolatedStorage();

        /// <summary>
        /// The URI is only printed here; on Android, it is handed to another app through a view
        /// intent.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine($"[opens {uri}]");

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => mainThread.Post(__ =>
            {
                if (callback()) timer.Change(interval, Timeout.InfiniteTimeSpan);
                else timer.Dispose();
            }, null), null, interval, Timeout.InfiniteTimeSpan);
            mainThread.Track(timer);
        }

        public void QuitApplication() => Phone.Running.Quit();

        // Nothing is drawn: views measure as empty.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
    }

    class PhoneTicker : Ticker
    {
        readonly MainThread mainThread;
        Timer timer;

        public PhoneTicker(MainThread mainThread) { this.mainThread = mainThread; }

        protected override void EnableTimer()
        {
            timer = new Timer(_ => mainThread.Post(__ => SendSignals(), null), null, 16, 16);
            mainThread.Track(timer);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    class PhoneDeviceInfo : DeviceInfo
    {
        static global::Android.Util.DisplayMetrics Metrics => global::Android.Content.Res.Resources.System.DisplayMetrics;

        public override Size PixelScreenSize => new Size(Metrics.WidthPixels, Metrics.HeightPixels);
        public override Size ScaledScreenSize => new Size(Metrics.WidthPixels / Metrics.Density, Metrics.HeightPixels / Metrics.Density);
        public override double ScalingFactor => Metrics.Density;
    }

    class PhoneSystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            resources[Device.Styles.TitleStyleKey] = LabelStyle(24);
            resources[Device.Styles.SubtitleStyleKey] = LabelStyle(16);
            resources[Device.Styles.BodyStyleKey] = LabelStyle(16);
            resources[Device.Styles.CaptionStyleKey] = LabelStyle(12);
            resources[Device.Styles.ListItemTextStyleKey] = LabelStyle(16);
            resources[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14);
            return resources;
        }

        static Style LabelStyle(double fontSize) => new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = fontSize } } };
    }

    // Isolated storage of the app: a folder in its data folder.
    class PhoneIsolatedStorage : IIsolatedStorageFile
    {
        static string Full(string path) => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".isolated", path);

        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application application;
        bool started;

        protected void LoadApplication(Application application)
        {
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Application.SetCurrentApplication(application);
        }

        // The Forms application starts on the activity's first start, sleeps when it stops and resumes
        // when it comes back.
        protected override void OnStart()
        {
            base.OnStart();
            if (!started && application != null) application.SendStart();
            started = true;
        }

        protected override void OnStop()
        {
            base.OnStop();
            application?.SendSleep();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            application?.SendResume();
        }

        // Back goes to the Forms pages first: the top modal page, then the main page; the activity
        // finishes when no page handles it.
        public override void OnBackPressed()
        {
            var navigation = application?.MainPage?.Navigation;
            var modal = navigation?.ModalStack.LastOrDefault();
            if (modal != null)
            {
                if (!modal.SendBackButtonPressed()) navigation.PopModalAsync();
                return;
            }
            if (application?.MainPage != null && application.MainPage.SendBackButtonPressed()) return;
            base.OnBackPressed();
        }
    }
}
