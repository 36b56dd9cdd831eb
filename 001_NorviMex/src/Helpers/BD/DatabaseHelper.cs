/*
 * Gets an SQLite connection from the platform ISQLite service through the Xamarin.Forms
 * DependencyService; each selector stores it in database and returns this helper, and locker is
 * one shared lock object.
 */
using GARSAREL.Framework.XamarinSqLite.Interface;
using GARSAREL.Framework.XamarinSqLite.Repository;
using SQLite;
using System;
using Xamarin.Forms;

namespace NorviMex.Helpers.BD
{
    public class DatabaseHelper : IDatabaseHelper
    {
        public SQLiteConnection database { get; private set; }
        public object locker { get; } = new object();

        public DatabaseHelper()
        {

        }

        [Obsolete]
        public IDatabaseHelper LocalApplicationData()
        {
            database = DependencyService.Get<ISQLite>().GetConnectionLocalApplicationData();
            // Null here means the platform gave no connection, so the caller gets null instead of
            // the helper.
            if (database == null)
                return null;
            return this;
        }

        public IDatabaseHelper Personal()
        {
            database = DependencyService.Get<ISQLite>().GetConnectionPersonal();
            return this;
        }

        public IDatabaseHelper Memory()
        {
            throw new NotSupportedException();
        }
    }
}
