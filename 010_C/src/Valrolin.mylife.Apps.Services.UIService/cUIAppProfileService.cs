using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Cloud;
using System.Collections.Generic;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.Storage.Services;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.UIService
{
	/// <summary>
	/// Manages app profiles and their profile-to-patient mapping rows; the setup wizard flag lives
	/// on the mapping row.
	/// </summary>
	public class cUIAppProfileService : iUIAppProfileService
	{
		private iStorageService moStorageService;
		private iUIPatientService moUIPatientService;
		private iTransactionService moTransactionService;

		public cUIAppProfileService(iStorageService poStorageService, 
		                            iUIPatientService poUIPatientService,
		                            iTransactionService poTransactionService)
		{
			this.moStorageService   = poStorageService;
			this.moUIPatientService = poUIPatientService;
			this.moTransactionService = poTransactionService;
		}
    
		/// <summary>
		/// Returns one path per profile, duplicates included.
		/// </summary>
		public async Task<IEnumerable<string>> GetAllUsedAvatars()
		{
			var loRepo = new cAppProfileRepository (this.moStorageService);
			var loProfiles = await loRepo.GetAll ();

			if (loProfiles != null && loProfiles.Any ()) {
				return loProfiles.Select (x => x.ImagePath);
			}

			return new List<string> ();
		}
		
        
		/// <summary>
		/// Sets setup wizard of the user as completed
		/// </summary>
		/// <returns>true if everything went well, else false</returns>
		public async Task<bool> SetSetupWizardCompleted(Guid poAppProfileId, Guid poPatientId)
		{
			// First() throws when no mapping matches; that is caught and logged, and the method
			// returns false.
			try {
	            var loRepo = new cPatientProfileMappingRepository (this.moStorageService);
	            var loResult = await loRepo.GetByFilter (loRow => loRow.PatientId == poPatientId && loRow.ProfileId == poAppProfileId);
	            loResult.First().SetupWizardCompleted = true;
	            await loRepo.Update(loResult.First());
				return true;
			} catch (Exception e) {
				await cLogger.LogException (this, e);
			}

			return false;
		}

		/// <summary>
		/// Deletes every profile that has an unfinished mapping, together with all of its mappings.
		/// The results of the individual deletions are not checked.
		/// </summary>
		public async Task<bool> SetupWizardDeleteUnfinishedProfiles()
		{
			try {
				var loRepo = new cPatientProfileMappingRepository (this.moStorageService);
				var loResult = await loRepo.GetByFilter (loRow => !loRow.SetupWizardCompleted);

				if (loResult != null && loResult.Any ()) {
					foreach (var loMapping in loResult) {
						await this.DeleteAppProfile (loMapping.ProfileId);
					}
				}

				await this.GetAppProfilesAndPatients();
				return true;

			} catch (Exception e) {
				await cLogger.LogException (this, e);
			}

			return false;
		}

		public Task<List<Valrolin.mylife.Apps.Services.Storage.ORM.cAppProfile>> GetAppProfiles()
		{
			var loRepo = new cAppProfileRepository (this.moStorageService);
			return loRepo.GetAll ();
		}

		/// <summary>
		/// Profiles without a mapped patient get a PatientId of Guid.Empty.
		/// </summary>
		protected async Task<List<cAppProfile>> GetAppProfilesAndPatients(Expression<Func<Valrolin.mylife.Apps.Services.Storage.ORM.cAppProfile, bool>> poFilter)
		{
			var loPatientMappingRepo = new cPatientProfileMappingRepository (this.moStorageService);
			var loItems = new List<cAppProfile>();

			var loRepo = new cAppProfileRepository (this.moStorageService);

			// First all available app profiles will be loaded
			var loProfiles = await loRepo.GetByFilter (poFilter);

			// Then for each profile (user)
			foreach (var loProfile in loProfiles) 
			{
				// The patient which has been mapped to this particular profile will be loaded
				Guid? loId = await loPatientMappingRepo.GetPatientId (loProfile.Id);
				if (!loId.HasValue || !loId.HasValue) {
					loId = Guid.Empty;
				}
				 
				// And both informations will be added to an item which will be returned
				loItems.Add(new cAppProfile 
				{
					ProfileId = loProfile.Id,
					ImagePath = loProfile.ImagePath,
					Name = loProfile.Name,
					PatientId = loId.Value
				});
			}

			// the service will return all available profiles and their patients
			return loItems;
		}

		/// <summary>
		/// Driven by mapping rows, so a profile appears once per matching mapping. Mappings whose
		/// profile row is missing are skipped.
		/// </summary>
		public async Task<List<cAppProfile>> GetAppProfilesAndPatients(bool pbSetupWizardCompleted)
		{
			var loPatientMappingRepo = new cPatientProfileMappingRepository (this.moStorageService);
			var loAppProfileRepo = new cAppProfileRepository (this.moStorageService);

			var loPatientMapping = await loPatientMappingRepo.GetByFilter (loEntry => loEntry.SetupWizardCompleted == pbSetupWizardCompleted);
			var loItems = new List<cAppProfile>();

			if (loPatientMapping != null) 
			{
				foreach (var loEntry in loPatientMapping) 
				{
					var loResult = await loAppProfileRepo.TryGetByIDUnique(loEntry.ProfileId);
					if (loResult.Success)
					{
						var loProfile = loResult.Result;
						loItems.Add(new cAppProfile 
						{
							ProfileId = loProfile.Id,
							ImagePath = loProfile.ImagePath,
							Name = loProfile.Name,
							PatientId = loEntry.PatientId
						});
					}
				}
			}

			return loItems;
		}

		public Task<List<cAppProfile>> GetAppProfileAndPatient(Guid poProfileId)
		{
			return this.GetAppProfilesAndPatients (loEntry => loEntry.Id == poProfileId);
		}


		public Task<List<cAppProfile>> GetAppProfilesAndPatients()
		{
			return this.GetAppProfilesAndPatients (loEntry => true);
		}


		/// <summary>
		/// Delete all mappings of the given profile to patients
		/// Delete the app profile itself
		/// </summary>
		/// <param name="poProfileId">Profile identifier.</param>
		private async Task<bool> DeleteAppProfileTask(Guid poProfileId)
		{
			// Runs inside the transaction opened by DeleteAppProfile. The order is mappings and
			// their patients first, then the profile settings, then the profile row.
			var loRepo = new cPatientProfileMappingRepository (this.moStorageService);

			// Load all mappings where the profile is involved
			// This will only return the mappings but will not return the patients
			var loItems = await loRepo.GetByProfileId(poProfileId);

			if (loItems != null) 
			{
				// For each mapping entry (pairs of profile/patient)
				foreach(var loEntry in loItems)
				{
					// Delete the mapping and the patient with its related data
					await loRepo.DeleteByID(loEntry.Id);
					await this.moUIPatientService.DeletePatient(loEntry.PatientId, false);
				}
			}

			await new cSettingsAppProfileRepository(this.moStorageService).DeleteByProfileId(poProfileId);

			// Delete the profile
			var loAppProfileRepo = new cAppProfileRepository (this.moStorageService);
			// Returns true only if the profile row itself was deleted; a missing row gives false
			// even after its mappings were removed.
			return (await loAppProfileRepo.DeleteByID (poProfileId)) > 0;
		}

		public Task<bool> DeleteAppProfile(Guid poProfileId)
		{
			return this.moTransactionService.DoTransactionAsync<bool>(this.moStorageService, 
				                                                () => { return this.DeleteAppProfileTask(poProfileId); });
		}

		public Task<Guid> AddNewAppProfile(string ptName, string ptImagePath)
		{
			var loRepo = new cAppProfileRepository (this.moStorageService);
			return loRepo.Insert (ptName, ptImagePath);
		}

		public Task<int> UpdateAppProfile(Guid poId, string ptName, string ptImagePath)
		{
			var loUpdate = new Valrolin.mylife.Apps.Services.Storage.ORM.cAppProfile 
			{
                Id = poId,
				Name = ptName,
				ImagePath = ptImagePath
			};

			var loRepo = new cAppProfileRepository (this.moStorageService);
			return loRepo.Update (loUpdate);
		}

		public Task<int> UpdateAvatarImagePath(Guid poId, string ptImagePath)
		{
			var loRepo = new cAppProfileRepository (this.moStorageService);
			return loRepo.UpdateImagePath (poId, ptImagePath);
		}

		/// <summary>
		/// Creates an app profile and a corresponding patient entry, and preoerly links these profiles
		/// </summary>
		/// <returns>An array with the profile's profile and patient id (profileid at index 0; patientid at index 1)</returns>
		public async Task<Guid[]> CreateAppProfileAndPatient ()
		{
			// The patient is created first, then a profile with empty name and image path, then
			// the mapping that links the two.
			var loPatientId = await this.moUIPatientService.CreateNewPatient();
			var loProfileId = await this.AddNewAppProfile ("", "");
			await new cPatientProfileMappingRepository(this.moStorageService).Insert (loProfileId, loPatientId);
			return new [] { loProfileId, loPatientId };
		}


		/// <summary>
		/// True when any mapping of this profile has the wizard completed.
		/// </summary>
		public async Task<bool> HasSpecificProfileSetupCompleted (Guid poProfileId)
		{
			var loRepo = new cPatientProfileMappingRepository (this.moStorageService);
			var loPatientMapping = await loRepo.GetByFilter (loEntry => loEntry.ProfileId == poProfileId && loEntry.SetupWizardCompleted);

			if (loPatientMapping != null && loPatientMapping.Any ()) 
			{
				return true;
			}

			return false;
		}
	}
}
