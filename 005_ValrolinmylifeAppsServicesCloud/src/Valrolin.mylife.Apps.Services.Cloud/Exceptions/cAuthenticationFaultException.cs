using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions
{
    //*****************************************************************************
    /// <summary>
    /// Exception for authentication fault
    /// </summary>
    public class cAuthenticationFaultException : cCloudServiceExecutionException
    {
        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        public cAuthenticationFaultException(string ptMessage)
            : base(ptMessage)
        {
        }

        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message and cause
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        /// <param name="peCause">Exception cause</param>
        public cAuthenticationFaultException(string ptMessage, eCause peCause)
            : base(ptMessage, peCause)
        {
        }
    }
}
