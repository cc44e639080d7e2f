/*
 * Provides helpers that run async delegates without resuming on the caller's synchronization
 * context, or that block until they finish. The blocking path logs a failure before passing it on
 * to the caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Common.Services;
using Valrolin.mylife.Apps.Services.Logging;

namespace Valrolin.mylife.Apps.Services.Common
{
    public class cTaskUtil : iTaskUtilService
    {
        public Task UnConfigureAsync(Func<Task> poTask)
        {
            // Task.Run starts the delegate on the thread pool, so even the synchronous part before
            // its first await runs off the calling thread.
            return Task.Run(async () => { await poTask().ConfigureAwait(false); });
        }

        /// <summary>
        /// Unlike the non-generic overload, this calls the delegate on the current thread.
        /// ConfigureAwait(false) affects only the continuation after it completes.
        /// </summary>
        public async Task<T> UnConfigureAsync<T>(Func<Task<T>> poTask) =>
            await poTask().ConfigureAwait(false);

        public async Task WaitForUnconfiguredAsync(Func<Task> poTask) => await UnConfigureAsync(poTask);

        public T WaitForUnconfiguredTask<T>(Func<Task<T>> poTask)
        {
            Task<T> loTask = null;
            try
            {
                loTask = UnConfigureAsync(poTask);
                loTask.Wait();
            }
            catch (Exception loEx)
            {
                cLogger.LogException(typeof(cTaskUtil), loEx);
                // Wait wraps a failure in an AggregateException. This is logged, then rethrown as
                // a plain Exception that carries only the message, so the inner exceptions and
                // stack trace are not passed on.
                throw new Exception(loEx.Message);
            }

            if (loTask.IsFaulted)
            {
                var loEx = loTask.Exception;
                if (loEx != null)
                {
                    cLogger.LogException(typeof(cTaskUtil), loEx);
                    throw loEx;
                }
            }
            return loTask.Result;
        }

        // Convenience method to allow Task Objects to be easily compatible
        // with the Task<T> Framework Object.
        public async Task<T> ToGenericAsync<T>(Task poTask, T poReturn)
        {
            await poTask;
            return poReturn;
        }
    }
}
