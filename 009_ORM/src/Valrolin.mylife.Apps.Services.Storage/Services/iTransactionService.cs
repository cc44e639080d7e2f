/*
 * Contract for running async work inside a transaction. The work runs either on a given connection
 * task or through the storage service, with overloads that return a result, return nothing, or
 * hand a cancellation token into the work.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.Services
{
    public interface iTransactionService
    {
        Task<T> DoTransactionAsync<T>(Task<SQLiteAsyncConnection> poConn, Func<Task<T>> poTaskFunc);

        Task<T> DoTransactionAsync<T>(Task<SQLiteAsyncConnection> poConn, CancellationToken poToken, Func<CancellationToken, Task<T>> poTaskFunc);

        Task DoTransactionAsync(Task<SQLiteAsyncConnection> poConn, Func<Task> poTaskFunc);

        Task<T> DoTransactionAsync<T>(iStorageService poStorageService, Func<Task<T>> poTaskFunc);

        Task DoTransactionAsync(iStorageService poStorageService, Func<Task> poTaskFunc);
    }
}
