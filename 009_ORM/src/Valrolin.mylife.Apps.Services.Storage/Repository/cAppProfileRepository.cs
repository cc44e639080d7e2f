/*
 * Stores app profiles keyed by Guid on the connection from GetAsyncConnectionSettingsAsync,
 * building on the generic repository. Insert creates the key itself and reports it only when one
 * row was written. The two update methods each change a single column of the APP_PROFILE row with
 * the given id through a parameterized statement.
 */
using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cAppProfileRepository : cRepository<cAppProfile, Guid>
    {
        ///======================================================================
        public cAppProfileRepository(iStorageService poService)
            : base(poService.GetAsyncConnectionSettingsAsync())
        {

        }

        ///======================================================================
        public async Task<Guid> Insert(string ptName, string ptImagePath)
        {
            // The key is generated here, before the insert, so the caller can get it back without
            // reading the row again.
            Guid loId = Guid.NewGuid();
            cAppProfile loProfile = new cAppProfile
            {
                Id = loId,
                Name = ptName,
                ImagePath = ptImagePath
            };
            int liResult = await base.Insert(loProfile);
            // One affected row means success; any other count yields Guid.Empty, so callers should
            // compare the result with Guid.Empty.
            return liResult == 1 ? loId : Guid.Empty;
        }

        ///======================================================================
        public Task<int> UpdateName(Guid poProfileId, string ptName)
        {
            string ltQuery = "UPDATE `APP_PROFILE` SET `Name`=? WHERE `Id`=? ";
            Task<int> liResult = ExecuteAsync(ltQuery, ptName, poProfileId);
            return liResult;
        }

        ///======================================================================
        public Task<int> UpdateImagePath(Guid poProfileId, string ptImagePath)
        {
            string ltQuery = "UPDATE `APP_PROFILE` SET `ImagePath`=? WHERE `Id`=? ";
            Task<int> liResult = ExecuteAsync(ltQuery, ptImagePath, poProfileId);
            return liResult;
        }
    }
}
