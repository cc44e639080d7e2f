using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions
{
    //*****************************************************************************
    /// <summary>
    /// Exception for permissions if mylife is used for surgery
    /// </summary>
    public class cSurgeryPermissionException : cCloudServiceExecutionException
    {
        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        public cSurgeryPermissionException(string ptMessage)
            : base(ptMessage)
        {
        }

        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message and cause
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        /// <param name="peCause">Exception cause</param>
        public cSurgeryPermissionException(string ptMessage, eCause peCause)
            : base(ptMessage, peCause)
        {
        }
    }
}
