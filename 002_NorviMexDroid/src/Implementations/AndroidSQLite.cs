/*
 * Opens sqlite-net connections to a "Database.db3" file, either in the Personal folder or, only if
 * that file already exists, in the LocalApplicationData folder, where a missing file yields null
 * instead of an empty new database.
 */
using System;
using System.IO;
using GARSAREL.Framework.XamarinSqLite.Interface;
using SQLite;

namespace NorviMex.Droid.Implementations
{
    public class AndroidSQLite : ISQLite
    {
        /// <summary>
        /// Recomputed on each read; the file name is the same one probed in LocalApplicationData.
        /// </summary>
        public string Arquivo => Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Database.db3");

        public SQLiteConnection GetConnectionPersonal()
        {
            return GetConnection(Arquivo);
        }

        public SQLiteConnection GetConnectionLocalApplicationData()
        { 
            if (File.Exists(Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "Database.db3")))
                return GetConnection(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Database.db3"));
            else
                return null;
        }

        /// <summary>
        /// The second argument, true, is sqlite-net's storeDateTimeAsTicks flag.
        /// </summary>
        public SQLiteConnection GetConnection(string arquivo)
        {
            return new SQLiteConnection(arquivo, true);
        }
    }
}
