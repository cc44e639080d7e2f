/*
 * Gives code anywhere in the app static logging calls that never throw. Each public method
 * captures its arguments in a lambda and hands it to LogAsync, which looks up the registered
 * iLoggingService through the MvvmCross container on every call, runs the lambda against it and
 * passes back its bool. If no service is registered, or the lookup or the logging throws, the
 * result is false instead of an exception.
 */
namespace Valrolin.mylife.Apps.Services.Logging
{
    using System;
    using System.Threading.Tasks;
    using MvvmCross.Platform;

    public static class cLogger
    {
        /// <summary>
        /// Shared path for every public method. The delegate runs inside the try, so a synchronous
        /// throw and a faulted task both end in the catch and the caller only sees false.
        /// </summary>
        private static async Task<bool> LogAsync(Func<iLoggingService, Task<bool>> poLogMethod)
        {
            bool lbResult = false;

            try
            {
                iLoggingService loLoggingService;
                // Resolving per call rather than caching means a service registered later is
                // picked up, and a call made before registration simply returns the initial false.
                if (Mvx.TryResolve<iLoggingService>(out loLoggingService))
                {
                    // Awaiting inside the try is what turns a faulted logging task into a caught
                    // exception; returning the task unawaited would let the fault reach the
                    // caller.
                    lbResult = await poLogMethod(loLoggingService);
                }
            }
            catch (Exception)
            {
                //Logging Exceptions shouldn't be passed on
                //this may cause the app to crash (for example when logging is done within catch blocks)
            }

            return lbResult;
        }

        /// <summary>
        /// Each overload is a non-async pass-through returning LogAsync's task, so callers may
        /// await it for the flag or ignore it without risking an exception.
        /// </summary>
        public static Task<bool> LogDebug(object poCaller, string ptMessage)
        { return LogAsync(loService => loService.LogDebug(poCaller, ptMessage)); }

        /// <summary>
        /// With no format arguments, C# picks the overload without params, so both forms reach the
        /// matching service overload.
        /// </summary>
        public static Task<bool> LogDebug(object poCaller, string ptMessage, params object[] paMsgParams)
        { return LogAsync(loService => loService.LogDebug(poCaller, ptMessage, paMsgParams)); }

        /// <summary>
        /// A Type argument binds here rather than to the object overload, since Type is the more
        /// specific parameter; LogDebug(typeof(cLogger), "x") is forwarded to the service's Type
        /// overload.
        /// </summary>
        public static Task<bool> LogDebug(Type poType, string ptMessage, params object[] paMsgParams)
        { return LogAsync(loService => loService.LogDebug(poType, ptMessage, paMsgParams)); }

        public static Task<bool> LogDebug<T>(string ptMessage, params object[] paMsgParams)
        { return LogAsync(loService => loService.LogDebug<T>(ptMessage, paMsgParams)); }

        public static Task<bool> LogDebug(Type poType, string ptMessage)
        { return LogAsync(loService => loService.LogDebug(poType, ptMessage)); }



        public static Task<bool> LogInfo(object poCaller, string ptMessage)
        { return LogAsync(loService => loService.LogInfo(poCaller, ptMessage)); }

        public static Task<bool> LogInfo(object poCaller, string ptMessage, params object[] paMsgParams)
        { return LogAsync(loService => loService.LogInfo(poCaller, ptMessage, paMsgParams)); }

        public static Task<bool> LogInfo(Type poType, string ptMessage, params object[] paMsgParams)
        { return LogAsync(loService => loService.LogInfo(poType, ptMessage, paMsgParams)); }

        public static Task<bool> LogInfo<T>(string ptMessage, params object[] paMsgParams)
        { return LogAsync(loService => loService.LogInfo<T>(ptMessage, paMsgParams)); }

        public static Task<bool> LogInfo(Type poType, string ptMessage)
        { return LogAsync(loService => loService.LogInfo(poType, ptMessage)); }



        public static Task<bool> LogWarning(object poCaller, string ptMessage)
        { return LogAsync(loService => loService.LogWarning(poCaller, ptMessage)); }

        public static Task<bool> LogWarning(object poCaller, string ptMessage, params object[] paMsgParams)
        { return LogAsync(loService => loService.LogWarning(poCaller, ptMessage, paMsgParams)); }

        public static Task<bool> LogWarning(Type poType, string ptMessage, params object[] paMsgParams)
        { return LogAsync(loService => loService.LogWarning(poType, ptMessage, paMsgParams)); }

        public static Task<bool> LogWarning<T>(string ptMessage, params object[] paMsgParams)
        { return LogAsync(loService => loService.LogWarning<T>(ptMessage, paMsgParams)); }

        public static Task<bool> LogWarning(Type poType, string ptMessage)
        { return LogAsync(loService => loService.LogWarning(poType, ptMessage)); }



        public static Task<bool> LogError(object poCaller, string ptMessage)
        { return LogAsync(loService => loService.LogError(poCaller, ptMessage)); }

        public static Task<bool> LogError(object poCaller, string ptMessage, params object[] paMsgParams)
        { return LogAsync(loService => loService.LogError(poCaller, ptMessage, paMsgParams)); }

        public static Task<bool> LogError(Type poType, string ptMessage, params object[] paMsgParams)
        { return LogAsync(loService => loService.LogError(poType, ptMessage, paMsgParams)); }

        public static Task<bool> LogError<T>(string ptMessage, params object[] paMsgParams)
        { return LogAsync(loService => loService.LogError<T>(ptMessage, paMsgParams)); }

        public static Task<bool> LogError(Type poType, string ptMessage)
        { return LogAsync(loService => loService.LogError(poType, ptMessage)); }



        /// <summary>
        /// The prefix is always passed on explicitly, so the interface's own default never applies
        /// on this path.
        /// </summary>
        public static Task<bool> LogException(object poCaller, Exception poException)
        { return LogAsync(loService => loService.LogException(poCaller, poException)); }

        public static Task<bool> LogException<T>(Exception poException, string ptMessagePrefix = "")
        { return LogAsync(loService => loService.LogException<T>(poException, ptMessagePrefix)); }

        public static Task<bool> LogException(Type poType, Exception poException, string ptMessagePrefix = "")
        { return LogAsync(loService => loService.LogException(poType, poException, ptMessagePrefix)); }

        public static Task<bool> LogExceptionAsWarning(object poCaller, Exception poException)
        { return LogAsync(loService => loService.LogExceptionAsWarning(poCaller, poException)); }
    }
}
