/*
 * Parameterless exception carrying no data; its type alone marks this failure.
 */
using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Exception
{
    public class cZipFileLoadMissingFilesInDirectoryException : System.Exception
    {
        public cZipFileLoadMissingFilesInDirectoryException() { }
    }
}
