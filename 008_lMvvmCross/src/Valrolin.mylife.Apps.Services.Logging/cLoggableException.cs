/*
 * Exception that carries a second text, LogMessage, beside the normal Message; both constructors
 * set it once, and the second also keeps an inner exception.
 */
namespace Valrolin.mylife.Apps.Services.Logging
{
    using System;

    public class cLoggableException : Exception
    {
        public string LogMessage { get; private set; }

        public cLoggableException(string ptMessage, string ptLogMessage) :
                base(ptMessage)
        { LogMessage = ptLogMessage; }

        public cLoggableException(string ptMessage, string ptLogMessage, Exception poInnerException) :
                base(ptMessage, poInnerException)
        { LogMessage = ptLogMessage; }
    }
}
