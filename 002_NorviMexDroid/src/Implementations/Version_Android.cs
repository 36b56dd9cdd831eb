/*
 * Reports the app's version name and version code from the package manager, plus the raw global
 * settings for developer mode, automatic time and automatic time zone.
 */
using Android.App;
using Android.Content.PM;
using Android.Provider;
using GARSAREL.Framework.XamarinSqLite.Interface;

namespace NorviMex.Droid.Implementations
{
    public class Version_Android : IAppVersion
    {
        public string GetVersion()
        {
            var app = Application.Context;
            return app.PackageManager.GetPackageInfo(app.PackageName, 0).VersionName;
        }

        /// <summary>
        /// The integer version code is returned as text, so the interface can keep a single string
        /// type.
        /// </summary>
        public string GetBuild()
        {
            var app = Application.Context;
            return app.PackageManager.GetPackageInfo(app.PackageName, 0).VersionCode.ToString();
        }

        /// <summary>
        /// Returns the setting as stored, usually "1" or "0", or null when it is absent; callers
        /// must interpret the string themselves.
        /// </summary>
        public string GetModoDesenvolvedor()
        {
            return Settings.Global.GetString(Application.Context.ContentResolver, Settings.Global.DevelopmentSettingsEnabled);
        }

        public string GetAutoTime()
        {
            return Settings.Global.GetString(Application.Context.ContentResolver, Settings.Global.AutoTime);
        }

        public string GetAutoTimeZone()
        {
            return Settings.Global.GetString(Application.Context.ContentResolver, Settings.Global.AutoTimeZone);
        }
    }
}
