/*
 * Checks whether the GPS provider is on and opens the system location settings so the user can
 * turn it on by hand.
 */
using Android.App;
using Android.Content;
using Android.Locations;
using Android.Provider;
using GARSAREL.Framework.XamarinSqLite.Interface;
using Application = Android.App.Application;

namespace NorviMex.Droid.Implementations
{
    public class UtilGps : IUtilGps
    {
        public bool IsGpsAtivo
        {
            get
            {
                // Queried on every read, so it reflects the current setting; only the GPS provider
                // is checked, not network location.
                LocationManager service = (LocationManager)Android.App.Application.Context.GetSystemService(Context.LocationService);
                bool enabledGps = service.IsProviderEnabled(LocationManager.GpsProvider);
                return enabledGps;
            }
        }

        public void AbrirTelaDeConfiguracaoParaAtivacaoManualDoGps()
        {
            var intent = new Intent(Settings.ActionLocationSourceSettings);
            // Starting an activity from the application context rather than an activity requires
            // NewTask.
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
        }
    }
}
