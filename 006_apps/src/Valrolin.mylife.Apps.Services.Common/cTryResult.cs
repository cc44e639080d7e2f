namespace Valrolin.mylife.Apps.Services.Common
{
    /// <summary>
    /// Pairs a success flag with a result, so a caller can test the outcome directly in a
    /// condition. A failed result holds default(T).
    /// </summary>
    public class cTryResult<T>
    {
        public bool Success { get; }
        public T Result { get; }

        public cTryResult(T poResult) : this(true, poResult)
        {
        }

        public cTryResult() : this(false, default(T))
        {
        }

        public cTryResult(bool pbSuccess, T poResult)
        {
            Success = pbSuccess;
            Result = poResult;
        }

        /// <summary>
        /// Creates a new failed instance on every access.
        /// </summary>
        public static cTryResult<T> False => new cTryResult<T>();

        #region Convenience

        /// <summary>
        /// Converting a null reference throws NullReferenceException.
        /// </summary>
        public static implicit operator bool(cTryResult<T> poTryResult)
        {
            return poTryResult.Success;
        }

        #endregion
    }
}
