using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions
{
    //*****************************************************************************
    /// <summary>
    /// Exception that is thrown if server encountered technical problem
    /// </summary>
    public class cTechnicalException : Exception
    {
        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        public cTechnicalException(string ptMessage)
            : base(ptMessage)
        {
        }

        //*****************************************************************************
        /// <summary>
        /// Constructor with custom message and inner exception
        /// </summary>
        /// <param name="ptMessage">Exception message</param>
        /// <param name="poInnerException">inner exception</param>
        public cTechnicalException(string ptMessage, Exception poInnerException)
            : base(ptMessage, poInnerException)
        {
        }
    }
}
