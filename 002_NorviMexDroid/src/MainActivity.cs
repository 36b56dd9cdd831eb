using Android.App;
using Android.OS;
using GARSAREL.Framework.XamarinSqLite.Interface;
using NorviMex.Droid.Implementations;
using NorviMex.Helpers;
using Xamarin.Forms;

namespace NorviMex.Droid
{
    /// <summary>
    /// Started by SplashActivity: sets up Xamarin.Forms, registers the platform implementations and loads
    /// the Forms application.
    /// </summary>
    [Activity(Theme = "@style/MainTheme")]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);

            // App start-up already asks for these (the database through ISQLite), so they come first.
            DependencyService.Register<ISQLite, AndroidSQLite>();
            DependencyService.Register<IGetDeviceId, GetDeviceId>();
            DependencyService.Register<IGetTokenGoogleFirebaseMessaging, GetTokenGoogleFirebaseMessaging>();
            DependencyService.Register<IAppVersion, Version_Android>();
            DependencyService.Register<IMockLocation, Mock>();
            DependencyService.Register<INativeFont, NativeFont>();
            DependencyService.Register<IUtilGps, UtilGps>();
            DependencyService.Register<IUtilRelogio, UtilRelogio>();

            LoadApplication(new App());
        }
    }
}
