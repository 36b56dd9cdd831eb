/*
 * Decides whether a location fix counts as mocked, choosing the check by the running Android
 * version.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using GARSAREL.Framework.XamarinSqLite.Interface;
using Location = Xamarin.Essentials.Location;

namespace NorviMex.Droid.Implementations
{
    public class Mock : IMockLocation
    {
        public bool IsMockLocation(Location location)
        {
            bool isMock = false;
            Context context = Application.Context;

            // does the actual job for version JELLY_BEAN_MR2 or above
            if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr2)
            {
                isMock = location.IsFromMockProvider;
            }
            else
            {
                // On older versions the location is not consulted; the result depends only on the
                // development settings string being "0".
                string mocLocation = Settings.Secure.GetString(context.ContentResolver,
                  "development_settings_enabled");
                isMock = mocLocation.Equals("0");
            }

            return isMock;
        }
    }
}
