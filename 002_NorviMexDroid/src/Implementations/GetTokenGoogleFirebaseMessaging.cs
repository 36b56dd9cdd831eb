/*
 * Reads the current push token from the Firebase instance-ID singleton.
 */
using GARSAREL.Framework.XamarinSqLite.Interface;

namespace NorviMex.Droid.Implementations
{
    public class GetTokenGoogleFirebaseMessaging : IGetTokenGoogleFirebaseMessaging
    {
        public string GetToken()
        {
            return Firebase.Iid.FirebaseInstanceId.Instance.Token;
        }
    }
}
