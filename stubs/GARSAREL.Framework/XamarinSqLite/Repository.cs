// Stand-in for the in-house GARSAREL framework (XamarinSqLite.Repository): a generic repository over
// sqlite-net, written from how the app's repositories call it.
using System.Collections.Generic;
using SQLite;

namespace GARSAREL.Framework.XamarinSqLite.Repository
{
    /// <summary>The open database and the lock that guards it.</summary>
    public interface IDatabaseHelper
    {
        SQLiteConnection database { get; }
        object locker { get; }
    }

    /// <summary>Marks a repository (the importers take one).</summary>
    public interface IGenericRepository<T>
    {
    }

    public class GenericRepository<T> : IGenericRepository<T> where T : new()
    {
        protected IDatabaseHelper _db;

        public GenericRepository(IDatabaseHelper db)
        {
            _db = db;
            // The table is made the first time its repository is built.
            lock (locker)
                Contexto.CreateTable<T>();
        }

        protected SQLiteConnection Contexto => _db.database;

        protected object locker => _db.locker;

        public virtual TableQuery<T> ObterTodos()
        {
            lock (locker)
                return Contexto.Table<T>();
        }

        /// <summary>Inserts the row; an auto-increment key is written back into the entity.</summary>
        public virtual void Incluir(T entidade)
        {
            lock (locker)
                Contexto.Insert(entidade);
        }

        public virtual void Incluir(List<T> entidades)
        {
            lock (locker)
                Contexto.InsertAll(entidades);
        }

        public virtual void Alterar(T entidade)
        {
            lock (locker)
                Contexto.Update(entidade);
        }

        public virtual void Alterar(ICollection<T> entidades)
        {
            lock (locker)
                Contexto.UpdateAll(entidades);
        }

        /// <summary>Deletes the row whose primary key is id.</summary>
        public virtual void Excluir(int id)
        {
            lock (locker)
                Contexto.Delete<T>(id);
        }

        public List<TQ> SqlQuery<TQ>(string sql, params object[] args) where TQ : new()
        {
            lock (locker)
                return Contexto.Query<TQ>(sql, args);
        }
    }
}

namespace GARSAREL.Framework.XamarinSqLite.Repository
{
    /// <summary>Marks the app's holder of its repositories.</summary>
    public interface IRepositoryWrapper
    {
    }
}
