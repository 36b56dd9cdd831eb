// Stand-in for the in-house GARSAREL framework (XamarinSqLite.Interface): the device services that the
// Android head implements and the app gets through DependencyService, as 002's implementations implement them.
using SQLite;

namespace GARSAREL.Framework.XamarinSqLite.Interface
{
    public interface ISQLite
    {
        SQLiteConnection GetConnectionPersonal();
        SQLiteConnection GetConnectionLocalApplicationData();
    }

    public interface IAppVersion
    {
        string GetVersion();
        string GetBuild();
        string GetModoDesenvolvedor();
        string GetAutoTime();
        string GetAutoTimeZone();
    }

    public interface IGetDeviceId
    {
        string Get();
    }

    public interface IGetTokenGoogleFirebaseMessaging
    {
        string GetToken();
    }

    public interface IMockLocation
    {
        bool IsMockLocation(Xamarin.Essentials.Location location);
    }

    public interface IUtilRelogio
    {
        void AbrirTelaDeConfiguracaoParaAtivacaoManualDoRelogioAutomatico();
    }

    public interface IUtilGps
    {
        bool IsGpsAtivo { get; }
        void AbrirTelaDeConfiguracaoParaAtivacaoManualDoGps();
    }
}
