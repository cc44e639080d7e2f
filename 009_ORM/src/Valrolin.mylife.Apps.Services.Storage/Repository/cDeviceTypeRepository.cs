/*
 * Gives the generic repository operations for device types, keyed by int, on the connection from
 * GetAsyncConnectionHealthAsync, and adds nothing.
 */
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cDeviceTypeRepository : cRepository<cDeviceType, int>
    {
        ///======================================================================
        public cDeviceTypeRepository(iStorageService poService)
            : base(poService.GetAsyncConnectionHealthAsync())
        {

        }
    }
}
