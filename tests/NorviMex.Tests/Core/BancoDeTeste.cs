using System;
using System.IO;
using GARSAREL.Framework.XamarinSqLite.Repository;
using SQLite;

namespace NorviMex.Tests.Core
{
    /// <summary>A fresh SQLite file for one test, opened as the app opens its own (ticks for dates).</summary>
    public class BancoDeTeste : IDatabaseHelper, IDisposable
    {
        public BancoDeTeste()
        {
            Arquivo = Path.Combine(Path.GetTempPath(), "norvimex-" + Guid.NewGuid().ToString("N") + ".db3");
            database = new SQLiteConnection(Arquivo, true);
        }

        public string Arquivo { get; }
        public SQLiteConnection database { get; }
        public object locker { get; } = new object();

        public void Dispose()
        {
            database.Dispose();
            File.Delete(Arquivo);
        }
    }
}
