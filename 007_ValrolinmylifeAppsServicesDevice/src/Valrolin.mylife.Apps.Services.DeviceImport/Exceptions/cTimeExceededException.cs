/*
 * Plain exception carrying only a message, which its constructor passes to Exception.
 */
using System;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Exceptions
{
    public class cTimeExceededException : Exception
    {
        public cTimeExceededException(string ptMessage)
            : base(ptMessage)
        {
        }
    }
}
