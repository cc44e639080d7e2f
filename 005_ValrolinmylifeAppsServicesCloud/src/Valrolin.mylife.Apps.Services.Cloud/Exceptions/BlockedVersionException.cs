using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions
{
    //*****************************************************************************
    /// <summary>
    /// Exception when version is blocked
    /// </summary>
    public class BlockedVersionException : cCloudServiceExecutionException
    {
        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        public BlockedVersionException(string ptMessage)
            : base(ptMessage)
        {
        }

        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message and cause
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        /// <param name="peCause">Exception cause</param>
        public BlockedVersionException(string ptMessage, eCause peCause)
            : base(ptMessage, peCause)
        {
        }
    }
}
