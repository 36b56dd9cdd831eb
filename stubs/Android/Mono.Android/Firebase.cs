// Stand-in for Xamarin.Firebase.Messaging / Xamarin.Firebase.Iid (not available here): the messaging service
// base class the app derives from, the message it receives, and the instance token. Messages come from the
// phone's `push` command (Android.StandIn.Phone.Push).
using System;
using System.Collections.Generic;
using System.IO;

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }
        public virtual void OnNewToken(string token) { }
    }

    public class RemoteMessage
    {
        readonly Notification notification;

        public RemoteMessage(IDictionary<string, string> data, Notification notification)
        {
            Data = data;
            this.notification = notification;
        }

        public IDictionary<string, string> Data { get; }

        public Notification GetNotification() => notification;

        public class Notification
        {
            public Notification(string title, string body) { Title = title; Body = body; }

            public string Title { get; }
            public string Body { get; }
        }
    }
}

namespace Firebase.Iid
{
    public class FirebaseInstanceId
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        static string File => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "firebase_token.txt");

        // The token is issued once per app data folder and kept there.
        public string Token
        {
            get
            {
                if (!HasToken) System.IO.File.WriteAllText(File, Guid.NewGuid().ToString("N"));
                return System.IO.File.ReadAllText(File);
            }
        }

        internal bool HasToken => System.IO.File.Exists(File);
    }
}
