// Stand-in for Mono.Android (not available here): Android.App as 002 calls it (activities, services,
// notifications). Activities are created and driven by the phone (Android.StandIn.Phone); notifications are
// printed on the device screen (the console).
using System;
using Android.Content;
using Android.OS;
using Android.StandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }

    public class Application : ContextWrapper
    {
        static Application context;

        public static Context Context => context ??= new Application();
    }

    public class Service : ContextWrapper
    {
    }

    public class Activity : ContextWrapper
    {
        public Intent Intent { get; set; }
        public bool IsFinishing { get; private set; }

        /// <summary>
        /// These base lifecycle methods do nothing, so an override that skips the base call goes
        /// unnoticed here, unlike Android, which throws SuperNotCalledException.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnRestart() { }
        protected virtual void OnDestroy() { }

        public virtual void OnBackPressed() => Finish();

        public void Finish()
        {
            IsFinishing = true;
            Phone.Running.Finish(this);
        }

        // The phone drives the lifecycle through these.
        internal void PerformCreate(Bundle bundle) => OnCreate(bundle);
        internal void PerformStart() => OnStart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformRestart() => OnRestart();
        internal void PerformDestroy() => OnDestroy();
    }

    public enum NotificationImportance
    {
        Default
    }

    public enum NotificationDefaults
    {
        All = -1
    }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id; Name = name; Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
        public int LightColor { get; set; }
        public bool LightsEnabled { get; private set; }

        public void EnableLights(bool lights) { LightsEnabled = lights; }
    }

    public class Notification
    {
        public string ChannelId { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string BigText { get; set; }
        public string ContentInfo { get; set; }
        public long When { get; set; }
        public int SmallIcon { get; set; }
        public Android.Graphics.Bitmap LargeIcon { get; set; }
        public bool AutoCancel { get; set; }
        public int Defaults { get; set; }
        public PendingIntent ContentIntent { get; set; }
    }

    public class NotificationManager
    {
        readonly System.Collections.Generic.Dictionary<string, NotificationChannel> channels = new System.Collections.Generic.Dictionary<string, NotificationChannel>();

        public void CreateNotificationChannel(NotificationChannel channel) { channels[channel.Id] = channel; }

        // The notification shade is the console.
        public void Notify(int id, Notification notification)
        {
            if ((int)Build.VERSION.SdkInt >= 26 && (notification.ChannelId == null || !channels.ContainsKey(notification.ChannelId)))
            {
                Console.WriteLine($"[notification {id} dropped: no channel {notification.ChannelId}]");
                return;
            }
            Console.WriteLine($"[notification {id}] {notification.Title}: {notification.BigText ?? notification.Text}");
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        /// <summary>
        /// UpdateCurrent is 1 here, while Android's FLAG_UPDATE_CURRENT is 0x08000000, so raw flag
        /// values do not match the platform's.
        /// </summary>
        UpdateCurrent = 1
    }

    public class PendingIntent
    {
        PendingIntent(Intent intent) { Intent = intent; }

        public Intent Intent { get; }

        /// <summary>
        /// The context, request code and flags are ignored and each call makes a new object,
        /// whereas Android hands back the same PendingIntent for a matching request code and
        /// intent.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(intent);
    }
}
