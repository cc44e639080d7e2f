/*
 * Implements iFileService by forwarding straight to System.IO.File, so Delete and Exists behave
 * exactly as File.Delete and File.Exists.
 */
namespace Valrolin.mylife.Apps.UI.Droid.Services
{
    using System.IO;
    using Valrolin.mylife.Apps.UI.Core.Services;

    public class cFileService : iFileService
    {
        public void Delete(string poPath)
        {
            File.Delete(poPath);
        }

        public bool Exists(string poPath)
        {
            return File.Exists(poPath);
        }
    }
}
