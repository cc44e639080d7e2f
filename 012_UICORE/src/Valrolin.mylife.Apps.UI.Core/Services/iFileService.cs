/*
 * Declares checking whether a path exists and deleting what it names.
 */
namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public interface iFileService
    {
        bool Exists(string poPath);
        void Delete(string poPath);
    }
}
