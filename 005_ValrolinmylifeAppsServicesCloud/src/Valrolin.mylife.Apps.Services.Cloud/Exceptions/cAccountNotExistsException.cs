using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions
{
    //*****************************************************************************
    /// <summary>
    /// Exceptions that is thrown if account do not exist
    /// </summary>
    public class cAccountNotExistsException : cCloudServiceExecutionException
    {
        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        public cAccountNotExistsException(string ptMessage)
            : base(ptMessage)
        {
        }
        
        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message and cause
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        /// <param name="peCause">Exception cause</param>
        public cAccountNotExistsException(string ptMessage, eCause peCause)
            : base(ptMessage,peCause)
        {
        }
    }
}
