// Stand-in for Mono.Android (not available here): Android.Content and Android.Content.PM as 002 calls them.
// The phone is this machine; package name and version come from the head's AndroidManifest.xml beside the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Android.StandIn;

namespace Android.Content
{
    public abstract class Context
    {
        /// <summary>
        /// The value is "LocationService" here, not "location" as in Android; only this stub's
        /// GetSystemService maps it.
        /// </summary>
        public const string LocationService = "LocationService";
        public const string NotificationService = "notification";

        static readonly Dictionary<string, object> services = new Dictionary<string, object>();

        public string PackageName => Manifest.Package;
        public Context ApplicationContext => Android.App.Application.Context;
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public Android.Content.Res.Resources Resources => Android.Content.Res.Resources.System;
        public PM.PackageManager PackageManager { get; } = new PM.PackageManager();

        public object GetSystemService(string name)
        {
            lock (services)
            {
                if (!services.TryGetValue(name, out var service))
                {
                    service = name switch
                    {
                        LocationService => new Android.Locations.LocationManager(),
                        NotificationService => new Android.App.NotificationManager(),
                        _ => null
                    };
                    if (service != null) services[name] = service;
                }
                return service;
            }
        }

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public void StartActivity(Intent intent) => Phone.Running.StartActivity(intent);
    }

    public class ContextWrapper : Context
    {
    }

    public class ContentResolver
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 1,
        NewTask = 2
    }

    public class Intent
    {
        readonly Dictionary<string, string> extras = new Dictionary<string, string>();

        public Intent(Context context, Type type) { ComponentType = type; }
        public Intent(string action) { Action = action; }

        public string Action { get; }
        public Type ComponentType { get; }
        public ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        /// <summary>
        /// Extras are stored but cannot be read back, unlike Android's Intent, whose getters such
        /// as GetStringExtra return them.
        /// </summary>
        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
    }

    // Reads the head's AndroidManifest.xml, copied beside the app at build.
    static class Manifest
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static XElement root;

        static XElement Root => root ??= XDocument.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml")).Root;

        public static string Package => (string)Root.Attribute("package");
        public static string VersionName => (string)Root.Attribute(android + "versionName");
        public static int VersionCode => (int)Root.Attribute(android + "versionCode");
    }
}

namespace Android.Content.PM
{
    public class PackageManager
    {
        /// <summary>
        /// Only the app's own package is known here: any other name throws, as an uninstalled
        /// package does on Android, and the flags are ignored.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            if (packageName != Manifest.Package) throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName, VersionName = Manifest.VersionName, VersionCode = Manifest.VersionCode };
        }

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }

    public class PackageInfo
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public static Resources System { get; } = new Resources();

        // A console has no display: the phone reports a 360x640 screen at the baseline density.
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics
        {
            WidthPixels = 360, HeightPixels = 640, Density = 1f
        };
    }
}
