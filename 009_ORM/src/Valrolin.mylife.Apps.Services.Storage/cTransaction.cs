/*
 * Runs a caller's async work inside a SQLite transaction, on one connection or on the two
 * connections supplied by the storage service, and lets only one such transaction run at a time
 * per instance. Each public method first gets its connections, then takes the one-slot lock,
 * waiting up to 20 seconds. It then issues BEGIN, runs the work, and commits on success; on
 * failure it rolls back and rethrows. The lock is released in a finally block only if it was
 * taken. A nested call on the same instance from inside the work waits until the timeout and then
 * throws.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

using SQLite;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Storage.Services;

namespace Valrolin.mylife.Apps.Services.Storage
{
	public class cTransaction : iTransactionService
	{
		/// <summary>
		/// Initial and maximum count of 1, so only one transaction holds it at a time.
		/// </summary>
		readonly SemaphoreSlim soSemaphoreSlim = new SemaphoreSlim(1, 1);
		/// <summary>
		/// This field is never assigned in this class, so it keeps its default value, which can
		/// never be cancelled; the token-less overload therefore commits whenever the work
		/// succeeds.
		/// </summary>
		readonly CancellationToken soCancellationToken;
		/// <summary>
		/// Milliseconds, so 20 seconds.
		/// </summary>
		const int MAX_TIME_TO_WAIT = 20000;

		#region Private Methods

		async Task<int> BeginTransactionAsync(SQLiteAsyncConnection poConn)
		{
			return await poConn.ExecuteAsync(@"BEGIN TRANSACTION");
		}

		async Task<int> CommitAsync(SQLiteAsyncConnection poConn)
		{
			return await poConn.ExecuteAsync(@"COMMIT");
		}

		Task<int> RollbackAsync(SQLiteAsyncConnection poConn)
		{
			return poConn.ExecuteAsync(@"ROLLBACK");
		}

		async Task LockAsync()
		{
			// Returns false instead of throwing when the wait times out.
			var lbAcquired = await soSemaphoreSlim.WaitAsync(MAX_TIME_TO_WAIT);
			if (!lbAcquired)
			{
				throw new InvalidOperationException("time expired while waiting for transaction");
			}
		}

		int UnLock()
		{
			return soSemaphoreSlim.Release();
		}

		#endregion

		public Task<T> DoTransactionAsync<T>(Task<SQLiteAsyncConnection> poConn, Func<Task<T>> poTaskFunc)
		{
			return DoTransactionAsync(poConn, soCancellationToken, loToken => poTaskFunc());
		}

		public async Task<T> DoTransactionAsync<T>(Task<SQLiteAsyncConnection> poConn, CancellationToken poToken,
			Func<CancellationToken, Task<T>> poTaskFunc)
		{
			var loResult = default(T);
			var loLocked = false;
			try
			{
				// The connection is awaited before locking, so a slow connection never holds the
				// lock; if this throws, loLocked is still false and nothing is released.
				var loConnection = await poConn;

				await LockAsync();
				loLocked = true;

				await BeginTransactionAsync(loConnection);
				try
				{
					loResult = await poTaskFunc(poToken);
				}
				catch (Exception ex)
				{
					await RollbackAsync(loConnection);
					// Rethrows the original exception with its stack trace intact.
					ExceptionDispatchInfo.Capture(ex).Throw();
				}

				// The token is only checked after the work finishes, so a late cancellation
				// discards the writes but still returns the result.
				if (poToken.IsCancellationRequested)
				{
					await RollbackAsync(loConnection);
				}
				else
				{
					await CommitAsync(loConnection);
				}

				return loResult;
			}
			finally
			{
				if (loLocked) UnLock();
			}
		}

		public async Task DoTransactionAsync(Task<SQLiteAsyncConnection> poConn, Func<Task> poTaskFunc)
		{
			var loLocked = false;
			try
			{
				var loConnection = await poConn;

				await LockAsync();
				loLocked = true;

				await BeginTransactionAsync(loConnection);
				try
				{
					await poTaskFunc();
					await CommitAsync(loConnection);
				}
				catch (Exception ex)
				{
					await RollbackAsync(loConnection);
					ExceptionDispatchInfo.Capture(ex).Throw();
				}
			}
			finally
			{
				if (loLocked) UnLock();
			}
		}

		public async Task<T> DoTransactionAsync<T>(iStorageService poStorageService, Func<Task<T>> poTaskFunc)
		{
			var loResult = default(T);
			var loLocked = false;
			try
			{
				// Both transactions are always begun, committed and rolled back in this order: the
				// health connection first, then the settings connection.
				var loConnection = await poStorageService.GetAsyncConnectionHealthAsync();
				var loConnectionSettings = await poStorageService.GetAsyncConnectionSettingsAsync();

				await LockAsync();
				loLocked = true;

				await BeginTransactionAsync(loConnection);
				await BeginTransactionAsync(loConnectionSettings);
				try
				{
					loResult = await poTaskFunc();
					await CommitAsync(loConnection);
					await CommitAsync(loConnectionSettings);
				}
				catch (Exception ex)
				{
					await RollbackAsync(loConnection);
					await RollbackAsync(loConnectionSettings);
					ExceptionDispatchInfo.Capture(ex).Throw();
				}

				return loResult;
			}
			finally
			{
				if (loLocked) UnLock();
			}
		}

		public async Task DoTransactionAsync(iStorageService poStorageService, Func<Task> poTaskFunc)
		{
			var loLocked = false;
			try
			{
				var loConnection = await poStorageService.GetAsyncConnectionHealthAsync();
				var loConnectionSettings = await poStorageService.GetAsyncConnectionSettingsAsync();

				await LockAsync();
				loLocked = true;

				await BeginTransactionAsync(loConnection);
				await BeginTransactionAsync(loConnectionSettings);
				try
				{
					await poTaskFunc();
					await CommitAsync(loConnection);
					await CommitAsync(loConnectionSettings);
				}
				catch (Exception ex)
				{
					await RollbackAsync(loConnection);
					await RollbackAsync(loConnectionSettings);
					ExceptionDispatchInfo.Capture(ex).Throw();
				}
			}
			finally
			{
				if (loLocked) UnLock();
			}
		}
	}
}
