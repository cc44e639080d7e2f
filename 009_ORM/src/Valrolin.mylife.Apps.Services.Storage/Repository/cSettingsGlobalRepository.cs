/*
 * Repository for global settings with string keys, built on the settings-database connection task
 * that is passed to the base class unawaited.
 */
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cSettingsGlobalRepository : cRepository<cSettingsGlobal, string>
    {

        public cSettingsGlobalRepository(iStorageService poService)
            : base(poService.GetAsyncConnectionSettingsAsync())
        {
        }




    }
}
