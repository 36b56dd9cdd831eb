/*
 * Returns the device's ANDROID_ID from secure settings as the device identifier.
 */
using Android.App;
using Android.Provider;
using GARSAREL.Framework.XamarinSqLite.Interface;

namespace NorviMex.Droid.Implementations
{
    public class GetDeviceId : IGetDeviceId
    {      
        public string Get()        
        {
            return Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
        }
    }
}
