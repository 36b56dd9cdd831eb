/*
 * Launcher activity that shows the splash theme and immediately starts MainActivity.
 */
using Android.App;
using Android.OS;

namespace NorviMex.Droid
{
    /// <summary>
    /// NoHistory drops this activity from the back stack, so pressing back from MainActivity does
    /// not return here.
    /// </summary>
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            StartActivity(typeof(MainActivity));
        }
    }
}
