// Stand-in for Mono.Android (not available here): Android.OS, Android.Provider, Android.Locations,
// Android.Graphics, Android.Util and Android.Runtime members that 002 calls. Values come from this machine:
// ANDROID_ID is its machine id, GPS is on when GPS_POSITION is set.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.StandIn;

namespace Android.OS
{
    public class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        JellyBeanMr2 = 18,
        O = 26,
        OMr1 = 27
    }

    public static class Build
    {
        // The phone plays an Android 8.1 device (API 27).
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.OMr1;
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionLocationSourceSettings = "LocationSourceSettings";
        public const string ActionDateSettings = "DateSettings";

        public static class Secure
        {
            public const string AndroidId = "AndroidId";

            public static string GetString(ContentResolver resolver, string name) => name switch
            {
                AndroidId => MachineId(),
                "development_settings_enabled" => "0",
                _ => null
            };
        }

        public static class Global
        {
            public const string DevelopmentSettingsEnabled = "development_settings_enabled";
            public const string AutoTime = "AutoTime";
            public const string AutoTimeZone = "AutoTimeZone";

            public static string GetString(ContentResolver resolver, string name) => name switch
            {
                DevelopmentSettingsEnabled => "0",
                AutoTime => "1",
                AutoTimeZone => "1",
                _ => null
            };
        }

        // ANDROID_ID is 64 bits in hex: the first 16 hex digits of this machine's id.
        static string MachineId()
        {
            foreach (var file in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
                if (File.Exists(file))
                {
                    var id = File.ReadAllText(file).Trim();
                    if (id.Length >= 16) return id.Substring(0, 16);
                }
            return Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).Substring(0, 16).ToLowerInvariant();
        }
    }
}

namespace Android.Locations
{
    public class LocationManager
    {
        public const string GpsProvider = "gps";

        // GPS is on when the environment gives the phone a position.
        public bool IsProviderEnabled(string provider) =>
            provider == GpsProvider && !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GPS_POSITION"));
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int argb) { this.argb = argb; }

        public static Color Blue => new Color(unchecked((int)0xFF0000FF));

        public int ToArgb() => argb;
    }

    public class Bitmap
    {
        public Bitmap(string path) { Path = path; }

        public string Path { get; }
    }

    public static class BitmapFactory
    {
        // Finds the drawable's name from the app's Resource.Drawable ids and decodes only bitmap files
        // (an XML drawable decodes to null, as on Android).
        public static Bitmap DecodeResource(Android.Content.Res.Resources resources, int id)
        {
            var drawable = Phone.Running.App?.GetTypes().FirstOrDefault(t => t.Name == "Drawable" && t.DeclaringType?.Name == "Resource");
            var field = drawable?.GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == id);
            if (field == null) return null;
            var folder = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(folder)) return null;
            var file = Directory.GetDirectories(folder, "drawable*")
                .SelectMany(d => Directory.GetFiles(d, field.Name + ".*"))
                .FirstOrDefault(f => f.EndsWith(".png") || f.EndsWith(".jpg") || f.EndsWith(".webp") || f.EndsWith(".gif"));
            return file == null ? null : new Bitmap(file);
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
    }

    public enum ComplexUnitType
    {
        Dip = 1
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) =>
            unit == ComplexUnitType.Dip ? value * metrics.Density : value;
    }

    // The log goes to standard error, apart from the screen.
    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            Console.Error.WriteLine($"D/{tag}: {msg}");
            return 0;
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // Resource ids are compile-time constants here: nothing to update.
        public static void UpdateIdValues() { }
    }
}

namespace Android.Media
{
    // 002 imports this namespace (MyMessagingService) but calls nothing in it.
    static class NamespaceAnchor
    {
    }
}
