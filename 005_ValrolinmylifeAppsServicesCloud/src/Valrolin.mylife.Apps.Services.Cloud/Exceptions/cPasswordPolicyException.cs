using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions
{
    // *****************************************************************************
    /// <summary>
    /// Exception when password don't match password policy
    /// </summary>
    public class cPasswordPolicyException : cCloudServiceExecutionException
    {
        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        public cPasswordPolicyException(string ptMessage)
            : base(ptMessage)
        {
        }
        
        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message and cause
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        /// <param name="peCause">Exception cause</param>
        public cPasswordPolicyException(string ptMessage, eCause peCause)
            : base(ptMessage, peCause)
        {
        }
    }
}
