// Stand-in for Xamarin.Android.Support.Compat (not available here): NotificationCompat.Builder as 002 calls it.
using Android.App;
using Android.Content;
using Android.Graphics;

namespace Android.Support.V4.App
{
    public static class NotificationCompat
    {
        public class Builder
        {
            readonly Notification notification = new Notification();

            public Builder(Context context, string channelId) { notification.ChannelId = channelId; }

            public Builder SetAutoCancel(bool autoCancel) { notification.AutoCancel = autoCancel; return this; }
            public Builder SetDefaults(int defaults) { notification.Defaults = defaults; return this; }
            public Builder SetWhen(long when) { notification.When = when; return this; }
            public Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public Builder SetContentText(string text) { notification.Text = text; return this; }
            public Builder SetSmallIcon(int icon) { notification.SmallIcon = icon; return this; }
            public Builder SetLargeIcon(Bitmap icon) { notification.LargeIcon = icon; return this; }
            /// <summary>
            /// Applies the style at once, so later BigText calls are lost; the support library
            /// reads it at Build.
            /// </summary>
            public Builder SetStyle(Style style) { style.Apply(notification); return this; }
            public Builder SetContentInfo(string info) { notification.ContentInfo = info; return this; }
            public Builder SetContentIntent(PendingIntent intent) { notification.ContentIntent = intent; return this; }
            /// <summary>
            /// Same instance on each call; the support library builds a new Notification each time.
            /// </summary>
            public Notification Build() => notification;
        }

        public abstract class Style
        {
            internal abstract void Apply(Notification notification);
        }

        public class BigTextStyle : Style
        {
            string bigText;

            public BigTextStyle BigText(string text) { bigText = text; return this; }

            internal override void Apply(Notification notification) { notification.BigText = bigText; }
        }
    }
}
