/*
 * Hands out async connections to two databases, health and settings, and can drop either one.
 */
using System.Threading.Tasks;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage
{
    public interface iStorageService
    {
        Task<SQLiteAsyncConnection> GetAsyncConnectionHealthAsync();

        Task<SQLiteAsyncConnection> GetAsyncConnectionSettingsAsync();

        void DropDatabaseHealth();
        void DropDatabaseSettings();
    }
}
