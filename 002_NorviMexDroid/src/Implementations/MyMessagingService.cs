/*
 * Handles Firebase push messages. Each message first ensures the notification channel exists, then
 * reads its "tipo" data entry. "atualizar" starts a background server-to-app sync, "backup" starts
 * a background backup upload, and any other value, including a missing one, posts a visible
 * notification that opens MainActivity. Refreshed tokens are stored in Pessoa for later use.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Support.V4.App;
using NorviMex.Core.Repository;
using NorviMex.Core.Service;
using NorviMex.Core.Services.Evento;
using NorviMex.Helpers;
using Firebase.Messaging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorviMex.Droid.Implementations
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class MyMessagingService : FirebaseMessagingService
    {
        private readonly string NOTIFICATION_CHANNEL_ID = "com.senarms.norvimexms";
        // Used as the notification ID and incremented after each post, so successive notifications
        // appear as separate entries.
        private int messageId = 0;
        const string TAG = "MyMessagingService";
        // For data-only messages GetNotification returns null, so title and body reach
        // SendNotification as null, while the data dictionary is still passed on.
        public override void OnMessageReceived(RemoteMessage message)
        {
            var notification = message.GetNotification();
            SendNotification(notification?.Title, notification?.Body, message.Data);
        }

        void SendNotification(string title, string body, IDictionary<string, string> data)
        {
            var notificationManager = (NotificationManager)GetSystemService(NotificationService);

            // Channels exist only from Android O; creating one with an existing ID again does not
            // duplicate it, so doing this per message is harmless.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.O)
            {
                var chan1 = new NotificationChannel(NOTIFICATION_CHANNEL_ID,
                    "Notification Channel",
                    NotificationImportance.Default)
                {
                    Description = "Teste",
                    LightColor = Color.Blue.ToArgb()
                };

                chan1.EnableLights(true);
                notificationManager.CreateNotificationChannel(chan1);
            }

            // When the key is absent, tipo stays null, and the switch below falls through to
            // default. For example, a message with no "tipo" data shows a notification.
            data.TryGetValue("tipo", out string tipo);
            // NewTask is needed because the intent is started from the service context; ClearTop
            // brings back an existing MainActivity instead of stacking another.
            var notIntent = new Intent(ApplicationContext, typeof(MainActivity)).AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
            notIntent.PutExtra("tipo", tipo);

            switch (tipo)
            {
                // Runs only when Pessoa.IsExiste() is true, using that person's JWT and IDs.
                // Nothing is shown to the user, and the task is not awaited, so the method returns
                // before the sync finishes.
                case "atualizar":
                    if (Pessoa.IsExiste())
#pragma warning disable CS4014 // Como esta chamada não é aguardada, a execução do método atual continua antes de a chamada ser concluída
                        Task.Run(async () =>
#pragma warning restore CS4014 // Como esta chamada não é aguardada, a execução do método atual continua antes de a chamada ser concluída
                        {
                            var repositoryWrapper = new RepositoryWrapper(App.DataBase);
                            await new SincronizarDoServidorParaAppService(new RepositoryRestfulWrapper(Utils.UrlRest, Pessoa.JwtToken), repositoryWrapper, Pessoa.PessoaId, Pessoa.UsuarioId).AtualizarAsync();
                        });
                    break;

                case "backup":
#pragma warning disable CS4014 // Como esta chamada não é aguardada, a execução do método atual continua antes de a chamada ser concluída
                    // Fire-and-forget as well: the backup is sent with the app version,
                    // identification and login, using the LocalApplicationData and MyDocuments
                    // folders.
                    Task.Run(async () =>
#pragma warning restore CS4014 // Como esta chamada não é aguardada, a execução do método atual continua antes de a chamada ser concluída
                    {
                        var pasta = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                        var fileShared = Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);

                        var repositoryWrapper = new RepositoryWrapper(App.DataBase);
                        var repositoryRestfulWrapper = new RepositoryRestfulWrapper(Utils.UrlRest, Pessoa.JwtToken);
                        await new EnviarBackupService(repositoryWrapper, repositoryRestfulWrapper)
                        .EnviarAsync(Utils.Versao.Value, Utils.Identificacao.Value, Pessoa.Login, pasta, fileShared);
                    });
                    break;

                default:
                    // Request code 0 with UpdateCurrent means each new notification's pending
                    // intent replaces the extras of the earlier one, so older notifications open
                    // with the latest "tipo".
                    var pendingIntent = PendingIntent.GetActivity(ApplicationContext, 0, notIntent, PendingIntentFlags.UpdateCurrent);
                    var builder = new NotificationCompat.Builder(this, NOTIFICATION_CHANNEL_ID)
                                  .SetAutoCancel(true) // Dismiss the notification from the notification area when the user clicks on it
                                  .SetDefaults((int)NotificationDefaults.All)
                                  .SetWhen(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())
                                  .SetContentTitle(title)
                                  .SetContentText(body)
                                  .SetSmallIcon(Resource.Drawable.icon_foreground)
                                  .SetLargeIcon(BitmapFactory.DecodeResource(ApplicationContext.Resources, Resource.Drawable.icon_foreground))
                                  .SetStyle(new NotificationCompat.BigTextStyle().BigText(body))
                                  .SetContentInfo("info")
                                  .SetContentIntent(pendingIntent);
                    notificationManager.Notify(messageId++, builder.Build());
                    break;

            }
        }

        // Firebase calls this when the token rotates; the new value only overwrites
        // Pessoa.PushTokenAtual here.
        public override void OnNewToken(string token)
        {
            Android.Util.Log.Debug(TAG, "Refreshed token");
            Pessoa.PushTokenAtual = token;
        }
    }
}
