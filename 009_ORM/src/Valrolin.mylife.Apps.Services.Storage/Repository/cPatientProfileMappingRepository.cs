/*
 * Stores and looks up links between a profile Guid and a patient Guid, one mapping row each,
 * through the generic repository base built on the settings connection. The Insert overloads
 * create a row with a fresh Id, hand it to the base Insert and return that Id. The lookups filter
 * rows by one side of the link and read the other side from the first match.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cPatientProfileMappingRepository : cRepository<cPatientProfileMapping, Guid>
    {
        public cPatientProfileMappingRepository(iStorageService poService) : base(poService.GetAsyncConnectionSettingsAsync())
        {
        }

        /// <summary>
        /// Without the flag argument, the new mapping starts with SetupWizardCompleted set to
        /// false.
        /// </summary>
        public async Task<Guid> Insert(Guid poProfileId, Guid poPatientId)
        {
            Guid loId = Guid.NewGuid();

            cPatientProfileMapping loMapping = new cPatientProfileMapping()
            {
                Id = loId,
                ProfileId = poProfileId,
                PatientId = poPatientId,
                SetupWizardCompleted = false,
            };

            // Awaited before returning, so callers get the Id only after the base Insert has
            // finished.
            await this.Insert(loMapping);

            return loId;
        }

        public async Task<Guid> Insert(Guid poProfileId, Guid poPatientId, bool pbSetupWizardCompleted)
        {
            Guid loId = Guid.NewGuid();

            cPatientProfileMapping loMapping = new cPatientProfileMapping()
            {
                Id = loId,
                ProfileId = poProfileId,
                PatientId = poPatientId,
                SetupWizardCompleted = pbSetupWizardCompleted,
            };

            await this.Insert(loMapping);

            return loId;
        }

        public Task<List<cPatientProfileMapping>> GetByProfileId(Guid poProfileId)
        {
            return base.Get(loEntry =>
                loEntry.ProfileId == poProfileId
            );
        }

        public async Task<Guid?> GetPatientId(Guid poProfileId)
        {
            var mappings = await GetByProfileId(poProfileId);
            // Casting to Guid? makes FirstOrDefault yield null for a profile with no mapping,
            // rather than Guid.Empty; if several rows match, only the first is used.
            var result = mappings.Select(poMapping => (Guid?)poMapping.PatientId)
                .FirstOrDefault();
            return result;
        }

        public Task<List<cPatientProfileMapping>> GetByPatientId(Guid poPatientId)
        {
            return base.Get(loEntry =>
                loEntry.PatientId == poPatientId
            );
        }

        public async Task<Guid?> GetProfileId(Guid poPatientId)
        {
            var mappings = await GetByPatientId(poPatientId);
            // The same nullable cast means a patient with no mapping gives null.
            var result = mappings.Select(poMapping => (Guid?)poMapping.ProfileId)
                .FirstOrDefault();
            return result;
        }
    }
}
