/*
 * Wraps a sqlite-net async connection, held as a pending task, in a generic repository for one
 * entity type. Each operation first awaits that shared connection task, so the repository can be
 * built before the connection has finished opening. Table queries start from TableAsync. The
 * ordered reads go through GetQuery, which chains every filter and then applies one sort, after
 * which the caller may add Take and load the list. The static table check and create helpers take
 * a connection directly and use a mapping computed once per entity type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cRepository<TEntity>
        where TEntity : new()
    {
        /// <summary>
        /// Static fields are separate for each closed generic type, so every TEntity gets its own
        /// mapping, built once. Only its TableName is read here, to find the table in
        /// sqlite_master.
        /// </summary>
        protected static TableMapping soMapping = new TableMapping(typeof(TEntity), CreateFlags.None);
        /// <summary>
        /// Every method awaits this same task, so one connection is shared by all calls. If the
        /// task faulted, each awaiting call rethrows its exception.
        /// </summary>
        private Task<SQLiteAsyncConnection> moConnTask;

        public cRepository(Task<SQLiteAsyncConnection> poConn)
        {
            this.moConnTask = poConn;
        }

        /// <summary>
        /// Returns a new query object on each call. Where, OrderBy and Take return new queries
        /// rather than changing the one they are called on, which is why GetQuery reassigns oQuery.
        /// </summary>
        protected async Task<AsyncTableQuery<TEntity>> TableAsync()
        {
            var oConn = await moConnTask;
            return oConn.Table<TEntity>();
        }

        public Task<SQLiteAsyncConnection> ConnectionAsync
        {
            get { return moConnTask; }
        }

        public async Task<int> Insert(TEntity poEntity)
        {
            var oConn = await moConnTask;
            return await oConn.InsertAsync(poEntity);
        }

        /// <summary>
        /// InsertOrReplaceAsync replaces the row whose primary key matches, or inserts a new one
        /// when none does.
        /// </summary>
        public async Task<int> InsertOrUpdate(TEntity poEntity)
        {
            var oConn = await moConnTask;
            return await oConn.InsertOrReplaceAsync(poEntity);
        }

        /// <summary>
        /// Update entity with primray key requirement
        /// </summary>
        public async Task<int> Update(TEntity poEntity)
        {
            var oConn = await moConnTask;
            return await oConn.UpdateAsync(poEntity);
        }

        /// <summary>
        /// Delete entity with primray key requirement
        /// </summary>
        public async Task<int> Delete(TEntity poEntity)
        {
            var oConn = await moConnTask;
            return await oConn.DeleteAsync(poEntity);
        }

        public async Task<List<TEntity>> GetAll()
        {
            var oQuery = await TableAsync();
            return await oQuery.ToListAsync();
        }

        [Obsolete("use Get(System.Linq.Expressions.Expression<Func<TEntity, bool>> poWhere) instead")]
        public async Task<List<TEntity>> GetByFilter(Expression<Func<TEntity, bool>> poWhere)
        {
            var oQuery = await TableAsync();
            return await oQuery.Where(poWhere).ToListAsync();
        }

        public async Task<List<TEntity>> Get(Expression<Func<TEntity, bool>> poWhere)
        {
            var oQuery = await TableAsync();
            return await oQuery.Where(poWhere).ToListAsync();
        }

        protected Task<AsyncTableQuery<TEntity>> GetQuery<U>(Expression<Func<TEntity, bool>> poWhere, Expression<Func<TEntity, U>> poOrderBy, bool pbDescending)
        {
            // Wraps the single filter in a one-element array so both overloads share the same
            // query-building path.
            return GetQuery(new[] { poWhere }, poOrderBy, pbDescending);
        }

        /// <summary>
        /// Successive Where calls combine the filters with AND. An empty sequence leaves the query
        /// unfiltered but still ordered. Only one sort key is applied.
        /// </summary>
        protected async Task<AsyncTableQuery<TEntity>> GetQuery<U>(IEnumerable<Expression<Func<TEntity, bool>>> poWhere, Expression<Func<TEntity, U>> poOrderBy, bool pbDescending)
        {
            var oQuery = await TableAsync();
            foreach (var oWhere in poWhere)
            {
                oQuery = oQuery.Where(oWhere);
            }

            if (pbDescending)
            {
                return oQuery.OrderByDescending(poOrderBy);
            }
            else
            {
                return oQuery.OrderBy(poOrderBy);
            }
        }

        public async Task<List<TEntity>> Get<U>(Expression<Func<TEntity, bool>> poWhere, Expression<Func<TEntity, U>> poOrderBy, bool pbDescending = false)
        {
            var oQuery = await GetQuery(poWhere, poOrderBy, pbDescending);
            return await oQuery.ToListAsync();
        }

        /// <summary>
        /// Take runs after the ordering. For example, piLimit 5 with pbDescending true returns the
        /// five rows with the largest sort-key values.
        /// </summary>
        public async Task<List<TEntity>> Get<U>(Expression<Func<TEntity, bool>> poWhere, Expression<Func<TEntity, U>> poOrderBy, bool pbDescending, int piLimit)
        {
            var oQuery = await GetQuery(poWhere, poOrderBy, pbDescending);
            return await oQuery.Take(piLimit).ToListAsync();
        }

        public async Task<List<TEntity>> Get<U>(IEnumerable<Expression<Func<TEntity, bool>>> poWhere, Expression<Func<TEntity, U>> poOrderBy, bool pbDescending, int piLimit)
        {
            var oQuery = await GetQuery(poWhere, poOrderBy, pbDescending);
            return await oQuery.Take(piLimit).ToListAsync();
        }

        /// <summary>
        /// Returns true if a table for the current entity has been created in the Database
        /// </summary>
        public async Task<bool> TableExists()
        {
            var oConn = await moConnTask;
            return await TableExists(oConn);
        }

        /// <summary>
        /// Returns true if a table for the current entity exists in the database
        /// </summary>
        public static async Task<bool> TableExists(SQLiteAsyncConnection poConn)
        {
            // The table name is passed as a bound parameter rather than built into the SQL text.
            // Any count other than exactly 1 yields false.
            var tableInfo = await poConn.ExecuteScalarAsync<int>("SELECT count(*) FROM sqlite_master WHERE type='table' AND name=?", soMapping.TableName);
            return tableInfo == 1;
        }

        /// <summary>
        /// Creates a table for the current entity if it doesn't exist yet in the Database.
        /// </summary>
        /// <returns>True if the table just got created</returns>
        public async Task<bool> CreateTableIfNotExisting()
        {
            var oConn = await moConnTask;
            return await CreateTableIfNotExisting(oConn);
        }

        /// <summary>
        /// Creates a table for the current entity if it doesn't exist yet in the Database.
        /// </summary>
        /// <returns>True if the table just got created</returns>
        public static async Task<bool> CreateTableIfNotExisting(SQLiteAsyncConnection poConn)
        {
            // When the table already exists, && short-circuits, so CreateTableAsync is never
            // called and false is returned. Otherwise the result is true only if sqlite-net
            // reports Created.
            var oTableExists = await TableExists(poConn);
            return !oTableExists && await poConn.CreateTableAsync<TEntity>() == CreateTableResult.Created;
        }

        /// <summary>
        /// Runs raw SQL on the shared connection with positional parameters and returns the count
        /// of affected rows.
        /// </summary>
        protected async Task<int> ExecuteAsync(string ptQuery, params object[] paArgs)
        {
            var oConn = await moConnTask;
            return await oConn.ExecuteAsync(ptQuery, paArgs);
        }

        protected async Task<T> ExecuteScalarAsync<T>(string ptQuery, params object[] paArgs)
        {
            var oConn = await moConnTask;
            return await oConn.ExecuteScalarAsync<T>(ptQuery, paArgs);
        }

        /// <summary>
        /// Looks a row up by primary key. sqlite-net's GetAsync throws when no row matches rather
        /// than returning null.
        /// </summary>
        protected async Task<TEntity> GetAsync(object poID)
        {
            var oConn = await moConnTask;
            return await oConn.GetAsync<TEntity>(poID);
        }

        /// <summary>
        /// The SQL must select columns that match the mapped properties of TEntity for them to be
        /// filled.
        /// </summary>
        protected async Task<List<TEntity>> QueryAsync(string ptSql, params object[] paArgs)
        {
            var oConn = await moConnTask;
            return await oConn.QueryAsync<TEntity>(ptSql, paArgs);
        }

        public async Task<int> CountAsync()
        {
            var oQuery = await TableAsync();
            return await oQuery.CountAsync();
        }

        /// <summary>
        /// The expression is translated to a SQL WHERE clause, so rows are counted in the database
        /// rather than loaded first.
        /// </summary>
        public async Task<int> CountAsync(Expression<Func<TEntity, bool>> poExpr)
        {
            var oQuery = await TableAsync();
            return await oQuery.Where(poExpr).CountAsync();
        }
    }
}
