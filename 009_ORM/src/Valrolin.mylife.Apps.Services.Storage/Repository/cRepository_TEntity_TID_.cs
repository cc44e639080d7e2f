/*
 * Adds primary-key operations to a generic SQLite repository for one entity type and its key type.
 * It can delete by key, fetch by key, fetch with a flag saying whether the key matched exactly one
 * row, and insert a row and then read back its key. Queries are built from the mapping's table
 * name and primary-key column, with the key passed as a bound parameter.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.Repository {

    public class cRepository<TEntity, TID> : cRepository<TEntity>
        where TEntity : new()
    {

        #region .ctor

        public cRepository(Task<SQLiteAsyncConnection> poConn)
            : base(poConn) { }

        #endregion

        #region non standard methods

        /**
         * Delete the entry with the given id. The id is the Primary Key.
         */
        public async Task<int> DeleteByID(TID poID) {
            TableMapping loMapping = soMapping;
            // Identifiers are double-quoted for SQLite, and the id value is bound to the ?
            // placeholder rather than written into the SQL text.
            string lstrConcreteQuery = "DELETE FROM \"" + loMapping.TableName + "\" WHERE \"" + loMapping.PK.Name + "\" = ?";
            int lnResult = await ExecuteAsync(lstrConcreteQuery, poID);
            return lnResult;
        }

        /**
         * get the entry by its id (aka primaryKey)
         */
        public Task<TEntity> GetByID(TID poID) {
            return GetAsync(poID);
        }

        public Task<List<TEntity>> TryGetByID(TID poID) {
            // Returning a list lets callers tell zero, one or several matches apart, which
            // TryGetByIDUnique relies on.
            return QueryAsync(soMapping.GetByPrimaryKeySql, poID);
        }

        /// <summary>
        /// Pairs a value with a success flag, and the implicit bool conversion lets the result be
        /// tested directly in an if.
        /// </summary>
        public class cTryResult<T>
        {
            public bool Success { get; }

            public T Result { get; }

            public cTryResult(T poResult)
                : this(true, poResult) { }

            public cTryResult()
                : this(false, default(T)) { }

            public cTryResult(bool pbSuccess, T poResult)
            {
                Success = pbSuccess;
                Result = poResult;
            }

            public static implicit operator bool(cTryResult<T> poTryResult)
            {
                return poTryResult.Success;
            }
        }

        public async Task<cTryResult<TEntity>> TryGetByIDUnique(TID poID)
        {
            List<TEntity> loResult = await TryGetByID(poID);

            using (List<TEntity>.Enumerator loEnumerator = loResult.GetEnumerator()) {
                if (loEnumerator.MoveNext()) {
                    TEntity loEntity = loEnumerator.Current;
                    // Success is true only when there is no second row, so with two rows the first
                    // entity is returned but flagged as a failure.
                    return new cTryResult<TEntity>(!loEnumerator.MoveNext(), loEntity);
                }
            }

            // An empty result gives failure with default(TEntity).
            return new cTryResult<TEntity>();
        }

        /**
         * insert the entity by auto increment
         * returns the id of the inserted entity
         */
        public async Task<TID> InsertAutoIncrement(TEntity poEntity) {
            await Insert(poEntity);
            // last_insert_rowid() is the rowid of this connection's latest insert, so this query
            // must run after Insert has completed.
            string lstrConcreteQuery = string.Format("SELECT \"{0}\" FROM \"{1}\" WHERE rowid=last_insert_rowid()", soMapping.PK.Name, soMapping.TableName);
            TID loID = await ExecuteScalarAsync<TID>(lstrConcreteQuery);
            return loID;
        }

        #endregion
    }
}
