/*
 * Contract for the logging service that cLogger resolves from the container and forwards to. Each
 * of four severity levels has the same five overloads, naming the source by caller object, Type or
 * type argument, with or without format arguments; four more methods take an exception. Every
 * member returns a Task<bool>, which cLogger hands back unchanged.
 */
namespace Valrolin.mylife.Apps.Services.Logging
{
    using System;
    using System.Threading.Tasks;

    public interface iLoggingService
    {
        /// <summary>
        /// Calls without format arguments bind to this non-params form; a Type argument binds to
        /// the Type overloads, not this object one.
        /// </summary>
        Task<bool> LogDebug(object poCaller, string ptMessage);
        Task<bool> LogDebug(object poCaller, string ptMessage, params object[] paMsgParams);
        Task<bool> LogDebug(Type poType, string ptMessage, params object[] paMsgParams);
        Task<bool> LogDebug<T>(string ptMessage, params object[] paMsgParams);
        Task<bool> LogDebug(Type poType, string ptMessage);

        Task<bool> LogInfo(object poCaller, string ptMessage);
        Task<bool> LogInfo(object poCaller, string ptMessage, params object[] paMsgParams);
        Task<bool> LogInfo(Type poType, string ptMessage, params object[] paMsgParams);
        Task<bool> LogInfo<T>(string ptMessage, params object[] paMsgParams);
        Task<bool> LogInfo(Type poType, string ptMessage);

        Task<bool> LogWarning(object poCaller, string ptMessage);
        Task<bool> LogWarning(object poCaller, string ptMessage, params object[] paMsgParams);
        Task<bool> LogWarning(Type poType, string ptMessage, params object[] paMsgParams);
        Task<bool> LogWarning<T>(string ptMessage, params object[] paMsgParams);
        Task<bool> LogWarning(Type poType, string ptMessage);

        Task<bool> LogError(object poCaller, string ptMessage);
        Task<bool> LogError(object poCaller, string ptMessage, params object[] paMsgParams);
        Task<bool> LogError(Type poType, string ptMessage, params object[] paMsgParams);
        Task<bool> LogError<T>(string ptMessage, params object[] paMsgParams);
        Task<bool> LogError(Type poType, string ptMessage);

        Task<bool> LogException(object poCaller, Exception poException);
        /// <summary>
        /// cLogger always passes the prefix explicitly, so this default applies only to direct
        /// callers.
        /// </summary>
        Task<bool> LogException<T>(Exception poException, string ptMessagePrefix = "");
        Task<bool> LogException(Type poType, Exception poException, string ptMessagePrefix = "");
        Task<bool> LogExceptionAsWarning(object poCaller, Exception poException);
    }
}
