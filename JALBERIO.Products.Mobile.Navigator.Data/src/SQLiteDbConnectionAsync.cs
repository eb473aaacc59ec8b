/*
 * Wraps a sqlite-net async connection behind an interface for checking, creating, upserting,
 * deleting and finding rows, plus a serialized critical section. The connection is built lazily on
 * first use, opened read-write with shared cache and creating the file at the configured path if
 * it is absent. One static semaphore with a single slot is shared by every instance, so
 * LockForWrite runs one callback at a time across the process. Callers place their data calls
 * inside that callback.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using SQLite;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Data
{
    public interface ISQLiteDbConnectionAsync
    {
        Task<bool> CreateTable<T> ();

        Task<bool> TableExists<T> () where T : class, new();

        Task<bool> InsertOrReplace<T> (T model);

        Task<int> Delete<T> (object primaryKey);

        Task<T> Find<T> (Expression<Func<T, bool>> predicate) where T : class, new();

        Task<Result> LockForWrite<Result> (Func<Task<Result>> lockedContext);
    }

    public class SQLiteDbConnectionAsync : ISQLiteDbConnectionAsync
    {
        private readonly Lazy<SQLiteAsyncConnection> dbConnection;

        /// <summary>
        /// The semaphore is static, so all instances share the one slot, and it is not reentrant: a
        /// callback that calls LockForWrite again waits on itself and never finishes.
        /// </summary>
        private static SemaphoreSlim dbSemaphoreSlim { get; } = new SemaphoreSlim(initialCount: 1, maxCount: 1);

        private SQLiteAsyncConnection ConnectionInstance => dbConnection.Value;

        public SQLiteDbConnectionAsync (IConfiguration config)
        {
            dbConnection = new Lazy<SQLiteAsyncConnection> (() => new SQLiteAsyncConnection (config.DatabaseFilePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.SharedCache, true));
        }

        public async Task<bool> TableExists<T> () where T : class, new()
        {
            // Until something has read ConnectionInstance, this returns false without opening the
            // file, so an existing table is reported as missing.
            if (dbConnection.IsValueCreated)
            {
                // sqlite-net keeps its table mappings for the whole process, so the file itself is asked.
                if ((await ConnectionInstance.GetTableInfoAsync (typeof (T).Name)).Count > 0)
                    return true;
            }
            return false;
        }

        public async Task<bool> CreateTable<T> ()
        {
            await ConnectionInstance.CreateTableAsync (typeof (T), CreateFlags.None).ContinueWith (result => true).ConfigureAwait (false);
            return false;
        }

        public async Task<bool> InsertOrReplace<T> (T model)
        {
            // True when sqlite-net reports at least one row written.
            return await ConnectionInstance.InsertOrReplaceAsync (model) > 0;
        }

        public async Task<int> Delete<T> (object primaryKey)
        {
            // Returns sqlite-net's count of deleted rows, so a key with no matching row gives 0.
            return await ConnectionInstance.DeleteAsync<T> (primaryKey);
        }

        public async Task<T> Find<T> (Expression<Func<T, bool>> predicate) where T : class, new()
        {
            // sqlite-net returns the first matching row, or null when no row matches.
            return await ConnectionInstance.FindAsync (predicate);
        }

        public async Task<Result> LockForWrite<Result> (Func<Task<Result>> lockedContext)
        {
            await dbSemaphoreSlim.WaitAsync ();
            try
            {
                return await lockedContext.Invoke ();
            }
            catch
            {
                // Any exception from the callback is swallowed here, and the caller gets
                // default(Result): false for bool, null for reference types.
                return default (Result);
            }
            finally
            {
                // The release sits in finally, so a throwing callback still frees the slot for the
                // next caller.
                dbSemaphoreSlim.Release ();
            }

        }
    }
}
