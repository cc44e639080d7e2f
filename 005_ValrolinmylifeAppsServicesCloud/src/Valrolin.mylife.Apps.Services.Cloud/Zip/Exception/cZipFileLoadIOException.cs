/*
 * Parameterless exception carrying no data; its type alone marks the failure.
 */
using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Exception
{
    public class cZipFileLoadIOException : System.Exception
    {
        public cZipFileLoadIOException() { }
    }
}
