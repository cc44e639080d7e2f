/*
 * Plain exception type whose only constructor hands its message to Exception.
 */
using System;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Exceptions
{
    public class cRunBolusPumpVersionException : Exception
    {

        public cRunBolusPumpVersionException(string ptMessage) : base(ptMessage)
		{
		}
    }
}
