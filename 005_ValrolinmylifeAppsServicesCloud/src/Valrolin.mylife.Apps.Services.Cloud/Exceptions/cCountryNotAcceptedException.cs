using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions
{
    //*****************************************************************************
    /// <summary>
    /// Exception when country is not accepted
    /// </summary>
    public class cCountryNotAcceptedException : cCloudServiceExecutionException
    {
        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        public cCountryNotAcceptedException(string ptMessage)
            : base(ptMessage)
        {
        }

        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message and cause
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        /// <param name="peCause">Exception cause</param>
        public cCountryNotAcceptedException(string ptMessage, eCause peCause)
            : base(ptMessage, peCause)
        {
        }
    }
}
