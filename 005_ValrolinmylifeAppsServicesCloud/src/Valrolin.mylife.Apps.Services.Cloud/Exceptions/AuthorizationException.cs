using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions
{
    //*****************************************************************************
    /// <summary>
    /// Exception for authorization errors during function calls
    /// </summary>
    public class AuthorizationException : cCloudServiceExecutionException
    {
        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        public AuthorizationException(string ptMessage)
            : base(ptMessage)
        {
        }

        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message and cause
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        /// <param name="peCause">Exception cause</param>
        public AuthorizationException(string ptMessage, eCause peCause)
            : base(ptMessage, peCause)
        {
        }
    }
}
