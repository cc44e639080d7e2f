/*
 * Declares lookups for a database backup path and the personal folder.
 */
namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public interface iPathService
    {
        string GetPathForDatabaseBackup();
        string GetPersonalFolder();
    }
}
