/*
 * Reads and writes app settings at three scopes: global values keyed by setting name, per-profile
 * values keyed by name and profile id, and per-patient values that are first mapped to their
 * profile id. Both global and profile values are stored as strings through the storage
 * repositories, and typed overloads convert them with TryParse-style delegates, falling back to
 * the caller's default. An in-memory dictionary of transient profile values sits in front of some
 * profile reads and account-store reads, so values set there win over persisted ones for the life
 * of this instance. Account-store values are kept per profile in Xamarin.Auth accounts whose
 * username is the profile id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Auth;

using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.UIService.Entities;

namespace Valrolin.mylife.Apps.Services.UIService.UISettingsService
{
	public class cUISettingsService : iUISettingsService
	{
		/// <summary>
		/// Collaborators handed in by the constructor; repositories are built over the storage
		/// service on each call rather than kept.
		/// </summary>
		iStorageService moStorageService = null;
		iUIAppProfileService moUIAppProfileService = null;
		iDeviceInformationService moDeviceInformationService = null;
		iFormattingService moFormattingService = null;

		/// <summary>
		/// Transient profile values held only in memory, keyed "key|profileGuid" by
		/// GetConcatenatedProfileKey and never written to storage by this class.
		/// </summary>
		Dictionary<string, string> moTransientSettings = null;

		public cUISettingsService(iStorageService poStorageService, iUIAppProfileService poUIAppProfileService, iDeviceInformationService poDeviceInformationService, iFormattingService poFormattingService)
		{
			moStorageService = poStorageService;
			moUIAppProfileService = poUIAppProfileService;
			moDeviceInformationService = poDeviceInformationService;
			moFormattingService = poFormattingService;
			moTransientSettings = new Dictionary<string, string>();
		}

		/// <summary>
		/// Parses a tick count written by the DateTime setter and rebuilds it as a UTC DateTime.
		/// Example: "0" yields 0001-01-01 UTC; "-1" parses as a long, but the constructor throws
		/// for ticks outside the DateTime range, so it lands in the catch and returns false.
		/// </summary>
		bool ConvertDateTime(string ptInput, out DateTime poResult)
		{
			long loTicks;
			if (long.TryParse(ptInput, out loTicks))
			{
				try
				{
					poResult = new DateTime(loTicks, DateTimeKind.Utc);
					return true;
				}
				catch
				{
				}
			}

			// Failure path for both a non-numeric string and out-of-range ticks, so the typed
			// getter falls back to its default.
			poResult = default(DateTime);
			return false;
		}

		/// <summary>
		/// The setting key is the row id, so a single unique lookup by id decides success; a miss
		/// yields an unsuccessful result carrying no value.
		/// </summary>
		private async Task<cTryResult<string>> TryGetGlobalSetting2(string ptKey)
		{
			cRepository<cSettingsGlobal, string>.cTryResult<cSettingsGlobal> loResult = await new cSettingsGlobalRepository(moStorageService).TryGetByIDUnique(ptKey);
			if (loResult.Success)
			{
				return new cTryResult<string>(loResult.Result.Value);
			}
			else
			{
				return new cTryResult<string>();
			}
		}

		private async Task<string> GetGlobalSetting(string ptKey, string ptDefault)
		{
			cTryResult<string> loResult = await TryGetGlobalSetting2(ptKey);

			if (loResult.Success)
			{
				return loResult.Result;
			}
			else
			{
				return ptDefault;
			}
		}

		/// <summary>
		/// The default is returned both when no row exists and when the stored string does not
		/// convert, e.g. a stored "abc" read as an integer.
		/// </summary>
		private async Task<T> GetGlobalSetting<T>(string ptKey, T poDefault, Converter<T> poConverter)
		{
			cTryResult<string> loResult = await TryGetGlobalSetting2(ptKey);
			T loValue;

			if (loResult.Success
				&& poConverter(loResult.Result, out loValue))
			{
				return loValue;
			}
			else
			{
				return poDefault;
			}
		}

		public Task<string> GetGlobalSetting(cSettingKeys.GlobalSettings.String peKey, string ptDefault)
		{
			// Each public overload maps its enum to the database key string through
			// cSettingKeys.DBKey, so all global values share one string-valued table.
			return GetGlobalSetting(cSettingKeys.DBKey(peKey), ptDefault);
		}

		public Task<int> GetGlobalSetting(cSettingKeys.GlobalSettings.Integer peKey, int piDefault)
		{
			// int.TryParse fits the Converter delegate's (string, out T) shape, so the method
			// group is passed directly.
			return GetGlobalSetting(cSettingKeys.DBKey(peKey), piDefault, int.TryParse);
		}

		public Task<bool> GetGlobalSetting(cSettingKeys.GlobalSettings.Bool peKey, bool pbDefault)
		{
			return GetGlobalSetting(cSettingKeys.DBKey(peKey), pbDefault, bool.TryParse);
		}

		public Task<decimal> GetGlobalSetting(cSettingKeys.GlobalSettings.Decimal peKey, decimal pdDefault)
		{
			// Decimals go through the invariant converter in both directions, matching the setter
			// below.
			return GetGlobalSetting(cSettingKeys.DBKey(peKey), pdDefault, cDecimalStringInvariantConverter.TryToDecimal);
		}

		/// <summary>
		/// Writes via InsertOrUpdate, so setting an existing key replaces its value; the returned
		/// int is whatever the repository reports.
		/// </summary>
		private Task<int> SetGlobalSetting(string ptKey, string ptValue)
		{
			cSettingsGlobal loGlobalSetting = new cSettingsGlobal()
			{
				Key = ptKey,
				Value = ptValue
			};

			return new cSettingsGlobalRepository(moStorageService).InsertOrUpdate(loGlobalSetting);
		}

		public Task<int> SetGlobalSetting(cSettingKeys.GlobalSettings.String peKey, string ptValue)
		{
			return SetGlobalSetting(cSettingKeys.DBKey(peKey), ptValue);
		}

		public Task<int> SetGlobalSetting(cSettingKeys.GlobalSettings.Integer peKey, int piValue)
		{
			return SetGlobalSetting(cSettingKeys.DBKey(peKey), piValue.ToString());
		}

		public Task<int> SetGlobalSetting(cSettingKeys.GlobalSettings.Decimal peKey, decimal pdValue)
		{
			return SetGlobalSetting(cSettingKeys.DBKey(peKey), cDecimalStringInvariantConverter.ToString(pdValue));
		}

		public Task<int> SetGlobalSetting(cSettingKeys.GlobalSettings.Bool peKey, bool pbValue)
		{
			// bool.ToString writes "True" or "False", which bool.TryParse reads back.
			return SetGlobalSetting(cSettingKeys.DBKey(peKey), pbValue.ToString());
		}

		/// <summary>
		/// Looks up only the in-memory dictionary; the key passed here must already be the database
		/// key string or account-store key name that the setter used.
		/// </summary>
		public bool GetTransientProfileSetting(string ptKey, Guid PoProfileId, out string ptValue)
		{
			return moTransientSettings.TryGetValue(GetConcatenatedProfileKey(ptKey, PoProfileId), out ptValue);
		}

		public void SetTransientProfileSetting(cSettingKeys.ProfileSettings.String ptKey, Guid poProfileId, string ptValue)
		{
			// Indexer assignment overwrites any earlier transient value for the same key and
			// profile.
			moTransientSettings[GetConcatenatedProfileKey(cSettingKeys.DBKey(ptKey), poProfileId)] = ptValue;
		}

		public void RemoveTransientProfileSetting(cSettingKeys.ProfileSettings.String ptKey, Guid poProfileId)
		{
			// Dictionary.Remove on an absent key just returns false, so removing twice is
			// harmless.
			moTransientSettings.Remove(GetConcatenatedProfileKey(cSettingKeys.DBKey(ptKey), poProfileId));
		}

		/// <summary>
		/// Example: key "LOGIN" and a profile guid give "LOGIN|" followed by the guid in its
		/// default hyphenated format, which contains no '|'.
		/// </summary>
		private string GetConcatenatedProfileKey(string ptKey, Guid poProfileId)
		{
			return ptKey + '|' + poProfileId.ToString();
		}

		private string GetProfileKeyFromConcatenatedKey(string ptKey)
		{
			// Takes everything after the last '|', which is the profile guid string appended by
			// GetConcatenatedProfileKey.
			return ptKey.Substring(ptKey.LastIndexOf('|') + 1);
		}

		/// <summary>
		/// Returns true when the email is found as a stored profile setting value or a transient
		/// value belonging to another profile, and only if that profile also appears in the profile
		/// list returned by GetAppProfilesAndPatients.
		/// </summary>
		public async Task<bool> IsEmailAlreadyUsed(string ptEmail, Guid poGuid)
		{
			var loProfileLst = await moUIAppProfileService.GetAppProfilesAndPatients(true);

			cSettingsAppProfileRepository loRepo = new cSettingsAppProfileRepository(moStorageService);
			// Persisted settings of any key whose value equals the email, excluding those of the
			// profile being checked.
			var loSettingsLst = await loRepo.Get(x => x.Value.Equals(ptEmail) && x.ProfileId != poGuid);

			if (loSettingsLst != null || loSettingsLst.Any())
			{
				foreach (cSettingsAppProfile loSetting in loSettingsLst)
				{
					// A matching setting counts only when its profile is one of the listed
					// profiles.
					if (loProfileLst.Any(x => x.ProfileId == loSetting.ProfileId))
					{
						return true;
					}
				}
			}

			// Transient values equal to the email, skipping only this profile's own LOGIN entry;
			// other keys of the same profile are still included.
			var loTransientSettings = moTransientSettings.Where(x => x.Value.Equals(ptEmail) && x.Key != GetConcatenatedProfileKey(cSettingKeys.cAccountStoreSettings.String.LOGIN.ToString(), poGuid));

			if (loTransientSettings != null || loTransientSettings.Any())
			{
				foreach (KeyValuePair<string, string> loItem in loTransientSettings)
				{
					// Transient keys are built by GetConcatenatedProfileKey, so the suffix taken
					// here is a guid string that Guid.Parse accepts.
					var ltGuidFromTransient = GetProfileKeyFromConcatenatedKey(loItem.Key);
					if (loProfileLst.Any(x => x.ProfileId == Guid.Parse(ltGuidFromTransient)))
					{
						return true;
					}
				}
			}
			return false;

		}

		/// <summary>
		/// Looks up one persisted row by key and profile id; the transient dictionary is not
		/// consulted here.
		/// </summary>
		private async Task<cTryResult<string>> TryGetProfileSetting(string ptKey, Guid poProfileId)
		{
			cRepository<cSettingsAppProfile, Guid>.cTryResult<cSettingsAppProfile> loResult =
				await new cSettingsAppProfileRepository(moStorageService).TryGetByKeyUnique(ptKey, poProfileId);
			if (loResult.Success)
			{
				return new cTryResult<string>(loResult.Result.Value);
			}
			else
			{
				return new cTryResult<string>();
			}
		}

		/// <summary>
		/// Transient value first, then the persisted row, then the default.
		/// </summary>
		private async Task<string> GetProfileSetting(string ptKey, Guid poProfileId, string ptDefault)
		{
			string ltValue = "";
			if (GetTransientProfileSetting(ptKey,poProfileId,out ltValue))
			{
				return ltValue;
			}
			cTryResult<string> loResult = await TryGetProfileSetting(ptKey, poProfileId);
			if (loResult.Success)
			{
				return loResult.Result;
			}
			else
			{
				return ptDefault;
			}
		}

		/// <summary>
		/// Typed profile reads skip the transient dictionary and read storage only, unlike the
		/// string overload.
		/// </summary>
		private async Task<T> GetProfileSetting<T>(string ptKey, Guid poProfileId, T poDefault, Converter<T> poConverter)
		{
			cTryResult<string> loResult = await TryGetProfileSetting(ptKey, poProfileId);
			T loValue;

			if (loResult.Success
				&& poConverter(loResult.Result, out loValue))
			{
				return loValue;
			}
			else
			{
				return poDefault;
			}
		}

		/// <summary>
		/// Nullable variant: a missing or unconvertible value returns the nullable default, which
		/// may be null.
		/// </summary>
		private async Task<T?> GetProfileSetting<T>(string ptKey, Guid poProfileId, T? poDefault, Converter<T> poConverter) where T : struct
		{
			cTryResult<string> loResult = await TryGetProfileSetting(ptKey, poProfileId);
			T loValue;

			if (loResult.Success
				&& poConverter(loResult.Result, out loValue))
			{
				return loValue;
			}
			else
			{
				return poDefault;
			}
		}

		/// <summary>
		/// Checks the transient dictionary under the database key before delegating, so a value set
		/// through SetProfileSetting(String) is seen even before storage finishes writing.
		/// </summary>
		public Task<string> GetProfileSetting(cSettingKeys.ProfileSettings.String peKey, Guid poProfileId, string ptDefault)
		{
			string ltValue = "";
			if (GetTransientProfileSetting(cSettingKeys.DBKey(peKey), poProfileId , out ltValue))
			{
				return Task.FromResult(ltValue);
			}
			return GetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, ptDefault);
		}

		public Task<int> GetProfileSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poProfileId, int piDefault)
		{
			return GetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, piDefault, int.TryParse);
		}

		public Task<int?> GetProfileSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poProfileId, int? piDefault)
		{
			return GetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, piDefault, int.TryParse);
		}

		public Task<bool> GetProfileSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poProfileId, bool pbDefault)
		{
			return GetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, pbDefault, bool.TryParse);
		}

		public Task<bool?> GetProfileSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poProfileId, bool? pbDefault)
		{
			return GetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, pbDefault, bool.TryParse);
		}
		public Task<decimal> GetProfileSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poProfileId, decimal pdDefault)
		{
			return GetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, pdDefault, cDecimalStringInvariantConverter.TryToDecimal);
		}

		public Task<decimal?> GetProfileSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poProfileId, decimal? pdDefault)
		{
			return GetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, pdDefault, cDecimalStringInvariantConverter.TryToDecimal);
		}

		public Task<DateTime?> GetProfileSetting(cSettingKeys.ProfileSettings.eDateTime peKey, Guid poProfileId, DateTime? pdDefault)
		{
			// Only a nullable DateTime overload exists for profiles; a missing or bad tick string
			// yields the given default.
			return GetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, pdDefault, ConvertDateTime);
		}

		/// <summary>
		/// A new Id is generated on every call and handed with key, value and profile id to
		/// InsertOrUpdateByKey.
		/// </summary>
		private Task<int> SetProfileSetting(string ptKey, Guid poProfileId, string ptValue)
		{
			cSettingsAppProfile loGlobalSetting = new cSettingsAppProfile()
			{
				Id = Guid.NewGuid(),
				Key = ptKey,
				Value = ptValue,
				ProfileId = poProfileId
			};

			return new cSettingsAppProfileRepository(moStorageService).InsertOrUpdateByKey(loGlobalSetting);
		}

		/// <summary>
		/// The transient copy is updated before the storage write starts, so later string reads
		/// return the new value at once.
		/// </summary>
		public Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.String peKey, Guid poProfileId, string ptValue)
		{
			SetTransientProfileSetting(peKey, poProfileId, ptValue);
			return SetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, ptValue);
		}

		public Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poProfileId, int piValue)
		{
			return SetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, piValue.ToString());
		}

		public Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poProfileId, int? piValue)
		{
			// A null int? formats as an empty string, which int.TryParse rejects, so a later read
			// returns the caller's default.
			return SetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, piValue.ToString());
		}

		public Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poProfileId, decimal pdValue)
		{
			return SetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, cDecimalStringInvariantConverter.ToString(pdValue));
		}

		public Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poProfileId, decimal? pdValue)
		{
			return SetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, cDecimalStringInvariantConverter.ToString(pdValue));
		}

		public Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.eDateTime peKey, Guid poProfileId, DateTime pdtValue)
		{
			// Stored as UTC ticks; ConvertDateTime rebuilds it with DateTimeKind.Utc, so a local
			// time comes back as its UTC equivalent.
			return SetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, pdtValue.ToUniversalTime().Ticks.ToString());
		}

		public Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poProfileId, bool pbValue)
		{
			return SetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, pbValue.ToString());
		}

		public Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poProfileId, bool? pbValue)
		{
			// A null bool? formats as an empty string, which bool.TryParse rejects on reading.
			return SetProfileSetting(cSettingKeys.DBKey(peKey), poProfileId, pbValue.ToString());
		}

		/// <summary>
		/// Maps a patient id to its profile id; a null result means the patient has no mapped
		/// profile.
		/// </summary>
		private Task<Guid?> GetProfileId(Guid poPatientId)
		{
			return new cPatientProfileMappingRepository(moStorageService).GetProfileId(poPatientId);
		}

		/// <summary>
		/// Patient reads resolve the profile first; without a mapping the default is returned and
		/// no setting lookup happens.
		/// </summary>
		private async Task<T> GetPatientSetting<T>(string ptKey, Guid poPatientId, T poDefault, Converter<T> poConverter)
		{
			Guid? loProfileId = await GetProfileId(poPatientId);

			if (loProfileId.HasValue)
			{
				return await GetProfileSetting(ptKey, loProfileId.Value, poDefault, poConverter);
			}
			else
			{
				return poDefault;
			}
		}

		private async Task<T?> GetPatientSetting<T>(string ptKey, Guid poPatientId, T? poDefault, Converter<T> poConverter) where T : struct
		{
			Guid? loProfileId = await GetProfileId(poPatientId);

			if (loProfileId.HasValue)
			{
				return await GetProfileSetting(ptKey, loProfileId.Value, poDefault, poConverter);
			}
			else
			{
				return poDefault;
			}
		}

		/// <summary>
		/// Returns 0 instead of a repository result when the patient has no profile.
		/// </summary>
		private async Task<int> SetPatientSetting(string ptKey, Guid poPatientId, string ptValue)
		{
			Guid? loProfileId = await GetProfileId(poPatientId);

			if (loProfileId.HasValue)
			{
				return await SetProfileSetting(ptKey, loProfileId.Value, ptValue);
			}
			else
			{
				return 0;
			}
		}

		public async Task<string> GetPatientSetting(cSettingKeys.ProfileSettings.String peKey, Guid poPatientId, string ptDefault)
		{
			Guid? loProfileId = await GetProfileId(poPatientId);

			if (loProfileId.HasValue)
			{
				// Goes through the private string getter, so a transient value for the mapped
				// profile takes precedence.
				return await GetProfileSetting(cSettingKeys.DBKey(peKey), loProfileId.Value, ptDefault);
			}
			else
			{
				return ptDefault;
			}
		}

		public async Task<string> GetPatientSetting(cSettingKeys.cAccountStoreSettings.String peKey, Guid poPatientId, string ptDefault)
		{
			Guid? loProfileId = await GetProfileId(poPatientId);

			if (loProfileId.HasValue)
			{
				// Account-store keys are read from the account store (or transient values) for the
				// mapped profile, not from the settings table.
				return await GetAccountStoreSettingForProfile(peKey, loProfileId.Value, ptDefault);
			}
			else
			{
				return ptDefault;
			}
		}

		public Task<int> GetPatientSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poProfileId, int piDefault)
		{
			// The argument named poProfileId is treated as a patient id and mapped to a profile by
			// GetPatientSetting.
			return GetPatientSetting(cSettingKeys.DBKey(peKey), poProfileId, piDefault, int.TryParse);
		}

		public Task<int?> GetPatientSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poProfileId, int? piDefault)
		{
			return GetPatientSetting(cSettingKeys.DBKey(peKey), poProfileId, piDefault, int.TryParse);
		}

		public Task<bool> GetPatientSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poPatientId, bool pbDefault)
		{
			return GetPatientSetting(cSettingKeys.DBKey(peKey), poPatientId, pbDefault, bool.TryParse);
		}

		public Task<bool?> GetPatientSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poPatientId, bool? pbDefault)
		{
			return GetPatientSetting(cSettingKeys.DBKey(peKey), poPatientId, pbDefault, bool.TryParse);
		}

		public Task<decimal> GetPatientSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poPatientId, decimal pdDefault)
		{
			return GetPatientSetting(cSettingKeys.DBKey(peKey), poPatientId, pdDefault, cDecimalStringInvariantConverter.TryToDecimal);
		}

		public Task<decimal?> GetPatientSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poPatientId, decimal? pdDefault)
		{
			return GetPatientSetting(cSettingKeys.DBKey(peKey), poPatientId, pdDefault, cDecimalStringInvariantConverter.TryToDecimal);
		}

		public Task<DateTime> GetPatientSetting(cSettingKeys.ProfileSettings.eDateTime peKey, Guid poPatientId, DateTime pdDefault)
		{
			return GetPatientSetting(cSettingKeys.DBKey(peKey), poPatientId, pdDefault, ConvertDateTime);
		}

		public Task<DateTime?> GetPatientSetting(cSettingKeys.ProfileSettings.eDateTime peKey, Guid poPatientId, DateTime? pdDefault)
		{
			return GetPatientSetting(cSettingKeys.DBKey(peKey), poPatientId, pdDefault, ConvertDateTime);
		}

		public Task<int> SetPatientSetting(cSettingKeys.ProfileSettings.String peKey, Guid poPatientId, string ptValue)
		{
			// Delegates through the generic helper to the public profile setter, so the string
			// case also updates the transient dictionary.
			return SetPatientSetting<string>(poPatientId, loProfileId =>
			{
				return SetProfileSetting(peKey, loProfileId, ptValue);
			});
		}

		public Task<int> SetPatientSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poPatientId, int piValue)
		{
			return SetPatientSetting<int>(poPatientId, loProfileId =>
			{
				return SetProfileSetting(peKey, loProfileId, piValue);
			});
		}

		public Task<int> SetPatientSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poPatientId, decimal pdValue)
		{
			return SetPatientSetting<decimal>(poPatientId, loProfileId =>
			{
				return SetProfileSetting(peKey, loProfileId, pdValue);
			});
		}

		public Task<int> SetPatientSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poPatientId, bool pbValue)
		{
			return SetPatientSetting<bool>(poPatientId, loProfileId =>
			{
				return SetProfileSetting(peKey, loProfileId, pbValue);
			});
		}

		public Task<int> SetPatientSetting(cSettingKeys.ProfileSettings.eDateTime peKey, Guid poPatientId, DateTime pdValue)
		{
			return SetPatientSetting<DateTime>(poPatientId, loProfileId =>
			{
				return SetProfileSetting(peKey, loProfileId, pdValue);
			});
		}

		/// <summary>
		/// The type parameter is not used; the method only resolves the profile and runs the
		/// callback, returning 0 when there is no mapping.
		/// </summary>
		private async Task<int> SetPatientSetting<T>(Guid poPatientId, Func<Guid, Task<int>> poSetProfileSettingMethod)
		{
			Guid? loProfileId = await GetProfileId(poPatientId);

			if (loProfileId.HasValue)
			{
				return await poSetProfileSettingMethod(loProfileId.Value);
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// True only when both the PASSWORD and the LOGIN entries are non-blank for the profile, as
		/// read through transient values or the account store.
		/// </summary>
		public async Task<bool> IsConnectedToCloud(Guid poProfileId)
		{
			String ltLastName = await GetAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String.PASSWORD, poProfileId, "");
			String ltEmail = await GetAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String.LOGIN, poProfileId, "");

			return !String.IsNullOrWhiteSpace(ltLastName) && !String.IsNullOrWhiteSpace(ltEmail);
		}

		/// <summary>
		/// Accepts the stored integer only if it equals some eBloodGlucoseUnit value; e.g. a stored
		/// value matching no member, or an unparseable one, both end up as BasedOnMolarity.
		/// </summary>
		public async Task<eBloodGlucoseUnit> GetBGUnit()
		{
			IEnumerable<eBloodGlucoseUnit> loUnits = cMisc.GetEnumValues<eBloodGlucoseUnit>();
			eBloodGlucoseUnit leDefaultUnit = eBloodGlucoseUnit.BasedOnMolarity;

			int liBGUnitDB = await GetGlobalSetting(cSettingKeys.GlobalSettings.Integer.BloodGlucoseUnit, (int)leDefaultUnit);

			foreach (eBloodGlucoseUnit leMatchingUnit in loUnits.Where(loUnit => (int)loUnit == liBGUnitDB))
			{
				return leMatchingUnit;
			}

			return leDefaultUnit;
		}

		public async Task<string> GetLocale()
		{
			String[] SUPPORTED_LOCALES = Valrolin.mylife.Apps.Resources.Constants.cCommon.SUPPORTED_LOCALES;

			// A null default lets a missing stored locale be told apart from a stored one.
			string ltLocale = await GetGlobalSetting(cSettingKeys.GlobalSettings.String.Locale, null);

			if (ltLocale == null)
			{
				ltLocale = moDeviceInformationService.getDeviceSystemLanguage();

				// Example: "de_DE" becomes "de-DE"; only the first two and last two characters are
				// used, so a longer string like "zh-Hans-CN" becomes "zh-CN".
				if (ltLocale.Length >= 4)
				{
					String ltLanguageCode = ltLocale.Substring(0, 2).ToLowerInvariant();
					String ltCountryCode = ltLocale.Substring(ltLocale.Length - 2, 2).ToUpperInvariant();
					ltLocale = ltLanguageCode + '-' + ltCountryCode;
				}
				else if (ltLocale.Length >= 2)
				{
					// Two- or three-character values keep only their first two letters in upper
					// case, e.g. "en" becomes "EN", which then matches only by language prefix
					// below.
					ltLocale = ltLocale.Substring(0, 2).ToUpperInvariant();
				}
			}

			// Five-character locales are first matched exactly and case-sensitively against the
			// supported list.
			if (ltLocale != null && ltLocale.Length == 5)
			{
				String ltMatchingLocale = SUPPORTED_LOCALES.Where((System.String ltSupportedLocale) => ltSupportedLocale == ltLocale).FirstOrDefault();
				if (ltMatchingLocale != null)
				{
					return ltMatchingLocale;
				}
			}

			// Otherwise the first supported locale with the same two-letter language prefix
			// (case-insensitive) is returned, and "en-GB" when none matches or the locale is
			// shorter than two characters.
			return SUPPORTED_LOCALES.Where((String ltSupportedLocale) => ltLocale != null && ltLocale.Length >= 2 && ltSupportedLocale.Substring(0, 2).Equals(ltLocale.Substring(0, 2), StringComparison.CurrentCultureIgnoreCase)).DefaultIfEmpty("en-GB").First();
		}

		public async Task<cSettings> GetFrequentlyUsedSettings()
		{
			// These reads start before any await, so they are already running while the profile id
			// is awaited below.
			Task<String> loPreferedAppProfileIDTask = GetGlobalSetting(cSettingKeys.GlobalSettings.String.LastProfileId, Guid.Empty.ToString());
			Task<eBloodGlucoseUnit> loBgUnitTask = GetBGUnit();
			Task<int> loNutritionUnitTask = GetGlobalSetting(cSettingKeys.GlobalSettings.Integer.NutritionUnit, 1);
			Task<int> loWeightUnitTask = GetGlobalSetting(cSettingKeys.GlobalSettings.Integer.WeightUnit, 1);
			Task<int> loHeightUnitTask = GetGlobalSetting(cSettingKeys.GlobalSettings.Integer.HeightUnit, 1);

			String ltPreferedAppProfileID = await loPreferedAppProfileIDTask;

			// The stored value must parse as a guid; the default Guid.Empty string parses to the
			// empty guid.
			Guid PreferedAppProfileID = new Guid(ltPreferedAppProfileID);
			//Get PatientId by using the retrieved ProfileId
			var loUserInfo = await moUIAppProfileService.GetAppProfileAndPatient(PreferedAppProfileID);

			// With no profile found, the patient id stays Guid.Empty.
			Entities.cAppProfile loAppProfile = loUserInfo.FirstOrDefault();
			Guid loPatientId = Guid.Empty;

			if (loAppProfile == null)
			{
				loPatientId = Guid.Empty;
			}
			else
			{
				loPatientId = loAppProfile.PatientId;
			}

			String ltDecimalSeparator = moFormattingService.GetDecimalSeparator();

			String ltLocale = await GetLocale();
			eBloodGlucoseUnit liBgUnit = await loBgUnitTask;

			int liNutritionUnit = await loNutritionUnitTask;

			int liWeightUnit = await loWeightUnitTask;

			int liHeightUnit = await loHeightUnitTask;

			// Nutrition, weight and height integers are cast straight to their enums, without the
			// member check GetBGUnit applies.
			return new cSettings(ltLocale, ltDecimalSeparator, liBgUnit, (eNutritionUnit)liNutritionUnit, (eWeightUnit)liWeightUnit, (eHeightUnit)liHeightUnit, PreferedAppProfileID, loPatientId);
		}

		/// <summary>
		/// A non-blank transient value is returned first; an empty or whitespace transient value
		/// falls through to the account store.
		/// </summary>
		public async Task<String> GetAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String peSettingsKey, Guid poProfileId, String ptDefault = "")
		{
			String ltValue;

			GetTransientProfileSetting(peSettingsKey.ToString(), poProfileId, out ltValue);
			if (!String.IsNullOrWhiteSpace(ltValue))
			{
				return ltValue;
			}

			try
			{
				List<Account> loAccountList = await AccountStore.Create().FindAccountsForServiceAsync("mylifeAppCredentials");

				if (loAccountList.Any())
				{
					// Accounts are matched by username equal to the profile id string; a missing
					// account or property returns the default.
					Account loAccountToSearch = loAccountList.Where(loAccount => loAccount.Username.Equals(poProfileId.ToString())).FirstOrDefault();
					if (loAccountToSearch != null)
					{
						if(loAccountToSearch.Properties.ContainsKey(peSettingsKey.ToString()))
						{
							return loAccountToSearch.Properties[peSettingsKey.ToString()];
						}
					}
				}
				return ptDefault;
			}
			catch (Exception loException)
			{
				// The failure is logged, then a new generic exception is thrown without the
				// original attached as inner exception.
				await cLogger.LogException(this, loException);
				throw new Exception("Error an accessing the account store settings");
			}
		}

		public async Task SaveAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String peSettingsKey, Guid poProfileId, String ptValue, bool pbStoreInTransientSettings = false)
		{
			Account loAccountToSave = null;
			bool lbAccountExists = false;
			AccountStore loAccountStore = AccountStore.Create();
			List<Account> loAccountList = await loAccountStore.FindAccountsForServiceAsync("mylifeAppCredentials");
			if (loAccountList.Any())
			{
				loAccountToSave = loAccountList.Where(loAccount => loAccount.Username.Equals(poProfileId.ToString())).FirstOrDefault();
				if (loAccountToSave != null)
				{
					lbAccountExists = true;
				}
			}


			// No account for this profile yet: a new one is created with the profile id as its
			// username.
			if (!loAccountList.Any() || !lbAccountExists)
			{
				Account loAccountToCreate = new Account();
				loAccountToCreate.Username = poProfileId.ToString();
				loAccountToSave = loAccountToCreate;
			}

			// Updates the property when present and adds it otherwise, so saving the same key
			// twice keeps one entry.
			if (loAccountToSave.Properties.ContainsKey(peSettingsKey.ToString()))
			{
				loAccountToSave.Properties[peSettingsKey.ToString()] = ptValue;
			}
			else
			{
				loAccountToSave.Properties.Add(peSettingsKey.ToString(), ptValue);
			}

			await loAccountStore.SaveAsync(loAccountToSave, "mylifeAppCredentials");

			// The transient copy is written only after the account store save completes, and only
			// when asked for.
			if (pbStoreInTransientSettings)
			{
				SetTransientSetting(peSettingsKey.ToString(), poProfileId, ptValue);
			}
		}

		public async Task RemoveAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String peSettingsKey, Guid poProfileId)
		{
			AccountStore loAccountStore = AccountStore.Create();
			List<Account> loAccountList = await loAccountStore.FindAccountsForServiceAsync("mylifeAppCredentials");

			if (loAccountList.Any())
			{
				Account loAccountToDelete = loAccountList.Where(loAccountToSearch => loAccountToSearch.Username.Equals(poProfileId.ToString())).FirstOrDefault();
				if (loAccountToDelete != null)
				{
					// The property is removed and the account saved back, so other properties of
					// the profile stay.
					loAccountToDelete.Properties.Remove(peSettingsKey.ToString());
					await loAccountStore.SaveAsync(loAccountToDelete, "mylifeAppCredentials");
				}
				// The transient value is cleared only when the service has at least one account,
				// whether or not this profile's account was found.
				RemoveTransientSetting(peSettingsKey.ToString(), poProfileId);
			}
		}

		/// <summary>
		/// Same dictionary and key format as the profile-setting helpers, but taking a raw key
		/// string, used with account-store key names.
		/// </summary>
		public void SetTransientSetting(string ptKey, Guid poProfileId, string ptValue)
		{
			moTransientSettings[GetConcatenatedProfileKey(ptKey, poProfileId)] = ptValue;
		}

		public void RemoveTransientSetting(string ptKey, Guid poProfileId)
		{
			moTransientSettings.Remove(GetConcatenatedProfileKey(ptKey, poProfileId));
		}

		public async Task UpdateAccountSetting(cSettingKeys.cAccountStoreSettings.String peKey, Guid poProfileId, String ptValue)
		{
			// Clearing the transient value first makes the following read return the persisted
			// account-store value, not the cached one.
			RemoveTransientSetting(peKey.ToString(), poProfileId);
			String ltActualValue = await GetAccountStoreSettingForProfile(peKey, poProfileId);

			SetTransientSetting(peKey.ToString(), poProfileId, ptValue);

			// The new value always goes into the transient dictionary, but is persisted only when
			// the account store already held a non-blank value; e.g. with no stored login it stays
			// in memory only.
			if (!String.IsNullOrWhiteSpace(ltActualValue))
			{
				await SaveAccountStoreSettingForProfile(peKey, poProfileId, ptValue);
			}
		}

		/// <summary>
		/// Deletes the whole account for the profile, removing every property stored in it.
		/// </summary>
		public async Task RemoveAccountStoreAccount(Guid poProfileId)
		{
			AccountStore loAccountStore = AccountStore.Create();
			List<Account> loAccountList = await loAccountStore.FindAccountsForServiceAsync("mylifeAppCredentials");

			if (loAccountList != null && loAccountList.Any())
			{
				Account loAccountToDelete = loAccountList.Where(x => x.Username == poProfileId.ToString()).FirstOrDefault();
				if (loAccountToDelete != null)
				{
					await loAccountStore.DeleteAsync(loAccountToDelete, "mylifeAppCredentials");
				}
			}
		}

		/// <summary>
		/// Matches the TryParse shape (string in, typed out, bool success), letting int.TryParse,
		/// bool.TryParse, TryToDecimal and ConvertDateTime be passed as method groups.
		/// </summary>
		private delegate bool Converter<T>(string ptInput, out T poResult);
	}
}
