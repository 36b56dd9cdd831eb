/*
 * Opens the system date and time settings so the user can turn on automatic time.
 */
using Android.Content;
using GARSAREL.Framework.XamarinSqLite.Interface;
using Application = Android.App.Application;

namespace NorviMex.Droid.Implementations
{
    public class UtilRelogio : IUtilRelogio
    {
        public void AbrirTelaDeConfiguracaoParaAtivacaoManualDoRelogioAutomatico()
        {
            var intent = new Intent(Android.Provider.Settings.ActionDateSettings);
            // NewTask is required because the activity starts from the application context.
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
        }
    }
}
