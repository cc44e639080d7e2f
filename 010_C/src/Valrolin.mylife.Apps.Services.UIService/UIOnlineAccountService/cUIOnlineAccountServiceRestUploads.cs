/*
 * Pulls an online account's patient record, insulin profiles, pump models and event types into
 * local storage, and pushes locally stored events and pump settings up to the cloud.
 * RefreshAccountFromOnline signs in with the account's username and password, then uses the
 * returned auth token for the other fetches before mapping each cloud DTO through
 * cSyncCloudDataTransporter into repository rows. All repositories are built on the shared
 * moStorageService, and errors go to moLoggingService before being rethrown. Event types are
 * upserted before stale ones are deleted. Stored events are cleared month by month before new ones
 * are inserted.
 */
using Valrolin.mylife.Apps.Resources.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Combined;
using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService;
namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
	public partial class cUIOnlineAccountService : iUIOnlineAccountService
	{
		/// <summary>
		/// Makes the local event types match the server list. Any local type whose Id has no match
		/// on the server is collected, every server type is upserted under the patient, and the
		/// collected Ids are then deleted. It returns true whenever no call throws.
		/// </summary>
		private async Task<bool> UpdateEventTypesFromOnline(List<Valrolin.mylife.Apps.Services.Cloud.DTO.cEventTypeDTO> poLocalEventTypeDtos, List<Valrolin.mylife.Apps.Services.Cloud.DTO.cEventTypeDTO> poServerEventTypeDtos, Guid poPatientId)
		{
			cEventTypeRepository loEventTypeRepo;
			loEventTypeRepo = new cEventTypeRepository(moStorageService);
			// Ids of local event types that are missing from the server list. Each local entry is
			// checked against every server entry.
			var lshSet = new List<int>();
			foreach (var loLocalEventTypeDto in poLocalEventTypeDtos)
			{
				var llExists = false;
				foreach (var loServerEventTypeDto in poServerEventTypeDtos)
				{
					var idx = loLocalEventTypeDto.Id;
					if (idx.Equals(loServerEventTypeDto.Id))
					{
						llExists = true;
						break;
					}
				}

				if (!llExists)
				{
					lshSet.Add(loLocalEventTypeDto.Id);
				}
			}

			foreach (var loEventTypeDto in poServerEventTypeDtos)
			{
				var loEventTypeORM = Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter.cSyncCloudDataTransporter.FromEventTypeDto(loEventTypeDto);
				loEventTypeORM.PatientId = poPatientId;
				await loEventTypeRepo.InsertOrUpdate(loEventTypeORM);
			}

			// Deletions run after all upserts, so only Ids that the server does not have are
			// removed.
			foreach (var delete in lshSet)
			{
				await loEventTypeRepo.DeleteByID(delete);
			}

			return true;
		}

		/// <summary>
		/// Overwrites the stored events for every month that the incoming list touches. For each
		/// distinct month, all of the patient's events are deleted first, and then each incoming
		/// event that is not flagged Deleted is inserted.
		/// </summary>
		private async Task<bool> UploadEventData(List<cEvent> poEvents, Guid poPatientId)
		{
			var loEventsRepo = new cEventRepository(moStorageService);
			var lshSet = new HashSet<string>();
			foreach (var loEventORM in poEvents)
			{
				// The key is year and month, so each month is cleared only once. For example, two
				// events in one month and one in the next give two keys and two
				// DeleteEventsForMonth calls.
				if (lshSet.Add(loEventORM.EventDateTimeUTC.ToString("yyyyMM")))
				{
					await loEventsRepo.DeleteEventsForMonth(poPatientId, loEventORM.EventDateTimeUTC);
				}
			}

			foreach (var loEventORM in poEvents)
			{
				// A deleted event still causes its month to be cleared, but it is not inserted
				// again.
				if (loEventORM.Deleted)
				{
					continue;
				}

				loEventORM.PatientId = poPatientId;
				try
				{
					await loEventsRepo.Insert(loEventORM, false, false);
				}
				catch (Exception ex)
				{
					// The event id and time are logged before rethrowing. Months cleared earlier
					// stay cleared, and events later in the list are not inserted.
					await moLoggingService.LogException<cUIOnlineAccountService>(ex, "could not insert event " + loEventORM.EventId + "/" + loEventORM.EventDateTimeUTC);
					throw;
				}
			}

			return true;
		}

		/// <summary>
		/// Sends every local device upload, each with its basal programs, to the cloud. Unless
		/// pbSendOnly is set, any upload the cloud returns whose Id was not among those sent is
		/// stored locally together with its basal programs.
		/// </summary>
		private async Task<bool> UploadPumpSettings(Guid poPatientId, Guid poOnlinePatientId, string ptAuthToken, bool pbSendOnly = false)
		{
			var loDeviceUploadRepo = new cDeviceUploadRepository(moStorageService);
			var loBasalRepo = new cBasalProgramRepository(moStorageService);
			var loDeviceUploadsORM = await loDeviceUploadRepo.GetAllByPatientId(poPatientId);
			var loDeviceUploadDtos = new List<Valrolin.mylife.Apps.Services.Cloud.DTO.cDeviceUploadDTO>();
			foreach (var loDeviceUploadORM in loDeviceUploadsORM)
			{
				var lshBasal = await loBasalRepo.GetByUploadId(loDeviceUploadORM.Id);
				var loEntityBasalPrograms = lshBasal.ToEntity();
				loDeviceUploadDtos.Add(await Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter.cSyncCloudDataTransporter.ToDeviceUploadDto(loDeviceUploadORM, loEntityBasalPrograms, moStorageService));
			}

			var loRetDeviceUpload = await moCloudService.SyncPumpSettings(poPatientId, poOnlinePatientId, loDeviceUploadDtos, ptAuthToken, pbSendOnly);
			if (!pbSendOnly && loRetDeviceUpload != null)
			{
				foreach (var loDeviceUploadDto in loRetDeviceUpload)
				{
					// Matching is by Id only, so returned uploads that already exist locally are
					// left unchanged.
					if (!loDeviceUploadDtos.Any((loRow) => loRow.Id == loDeviceUploadDto.Id))
					{
						var loDeviceUploadsORM1 = Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter.cSyncCloudDataTransporter.FromDeviceUploadDto(loDeviceUploadDto);
						loDeviceUploadsORM1.PatientId = poPatientId;
						await loDeviceUploadRepo.Insert(loDeviceUploadsORM1);
						await AddBasalPrograms(poPatientId, loDeviceUploadDto);
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Stores each basal program of a cloud device upload, linked to that upload's Id through
		/// ToORM.
		/// </summary>
		private async Task AddBasalPrograms(Guid poPatientId, Valrolin.mylife.Apps.Services.Cloud.DTO.cDeviceUploadDTO loDeviceUploadDto)
		{
			var loBasalRepo = new cBasalProgramRepository(moStorageService);
			foreach (var loBasalDto in loDeviceUploadDto.BasalPrograms)
			{
				var loEntityBasalProgram = Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter.cSyncCloudDataTransporter.FromBasalProgramDto(loBasalDto);
				await loBasalRepo.AddBasalProgram(loEntityBasalProgram.ToORM(loDeviceUploadDto.Id));
			}
		}

		/// <summary>
		/// Rebuilds the local account from the cloud using the entity's credentials. Cloud and
		/// general errors are logged and rethrown. cParseBackOfflineException hands off to
		/// MoveToOfflineHandler, and the method then returns false.
		/// </summary>
		public async Task<bool> RefreshAccountFromOnline(cNewAccountEntity ptNewAccountEntity)
		{
			cCloudServiceExecutionException loCloudEx = null;
			try
			{
				var loCloudPatientDTO = await moCloudService.GetPatient(ptNewAccountEntity.Username, ptNewAccountEntity.Password, ccConstants.FieldsToGet);
				if (loCloudPatientDTO == null)
				{
					throw new cCloudServiceExecutionException(cErrorCodes.CLOUD_COULDNOTFINDPATIENTPROFILE, new Exception("loCloudPatientDTO == null"));
				}

				// The patient's auth token authorizes the profile, pump model and event type
				// requests.
				var loCloudProfilesDtos = await moCloudService.GetProfiles(loCloudPatientDTO.Authtoken, ptNewAccountEntity.Username, ccConstants.FieldsToGet);
				var loCloudPumpModelsDtos = await moCloudService.GetPumpModels(loCloudPatientDTO.Authtoken, ptNewAccountEntity.Username, ccConstants.FieldsToGet);
				var loCloudEventTypeDtos = await moCloudService.GetEventTypes(loCloudPatientDTO.Authtoken, ptNewAccountEntity.Username, ccConstants.FieldsToGet);
				var loLocalPatient = Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter.cSyncCloudDataTransporter.FromPatientDto(loCloudPatientDTO);
				// The local patient is marked as having an account, and its remind-later state is
				// reset to a fixed past time.
				loLocalPatient.AccountCreated = true;
				loLocalPatient.AccountRemindLaterUsed = false;
				loLocalPatient.AccountRemindLaterUTC = new DateTime(2000, 1, 1);
				// Auth is copied from the password before the authentication record is saved. The
				// Id is taken from the cloud patient.
				ptNewAccountEntity.Auth = ptNewAccountEntity.Password;
				ptNewAccountEntity.Id = loLocalPatient.PatientID;
				await moStorageService.UpdatePatientLocal(loLocalPatient);
				await moStorageService.UpdatePatientAuthentication(ptNewAccountEntity);
				var loProfilesRepo = new cInsulinRepository(moStorageService);
				var loProfilesList = new List<cInsulin>();
				foreach (var loCloudProfileDTO in loCloudProfilesDtos)
				{
					var loLocalProfileORM = Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter.cSyncCloudDataTransporter.FromProfileDto(loCloudProfileDTO);
					loLocalProfileORM.PatientId = loLocalPatient.PatientID;
					// The rows returned by InsertOrUpdate are collected and saved as the
					// insulin-name setting.
					loProfilesList.Add(await loProfilesRepo.InsertOrUpdate(loLocalProfileORM));
				}

				await moSettingsService.SaveEntitySetting(loProfilesList, loLocalPatient.PatientID, eSettingKeys.INSULIN_NAMES, eSettingsType.SET_SELECTED_FIRSTINTAKE);
				await moLoggingService.Log(eLogLevel.Info, typeof(cUIOnlineAccountService), "load profile", loProfilesRepo, "CorrInsList Iteration");
				var loPumpModelsRepo = new cDevicePumpModelRepository(moStorageService);
				foreach (var loCloudPumpModelDTO in loCloudPumpModelsDtos)
				{
					await loPumpModelsRepo.InsertOrUpdate(Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter.cSyncCloudDataTransporter.FromPumpModelDto(loCloudPumpModelDTO));
				}

				await moLoggingService.Log(eLogLevel.Info, typeof(cUIOnlineAccountService), "load pump settings", loProfilesRepo, "CorrInsList Iteration");
				// The cloud list is passed as both the local and the server list, so every Id
				// finds a match. No types are deleted, and the call only upserts.
				var loResult = await UpdateEventTypesFromOnline(loCloudEventTypeDtos, loCloudEventTypeDtos, loLocalPatient.PatientID);
				if (!loResult)
				{
					throw new Exception("Could not update eventtypes from online");
				}

				return true;
			}
			catch (cCloudServiceExecutionException ex)
			{
				await moLoggingService.LogException<cUIOnlineAccountService>(ex);
				throw ex;
			}
			catch (cParseBackOfflineException eventArgs)
			{
				MoveToOfflineHandler(loCloudEx);
			}
			catch (Exception ex)
			{
				await moLoggingService.LogException<cUIOnlineAccountService>(ex);
				throw ex;
			}

			await EmptyAsyncAwaiter();
			return false;
		}
	}
}
