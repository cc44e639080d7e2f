/*
 * Declares an asynchronous contract for reading and writing settings at four scopes: global, per
 * profile, per patient and per account-store account, with profiles and patients identified by
 * Guid. The nested key type under cSettingKeys selects both the overload and the value type, so
 * each key can only be used with its matching type. Every getter takes a caller-supplied default
 * of that type, and setters return Task<int>. The transient setters and transient removers run
 * synchronously and return nothing.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.UIService.Entities;

namespace Valrolin.mylife.Apps.Services.UIService
{
	public interface iUISettingsService
	{
		//--------------------------------------------------------------------------------
		// GlobalSettings
		//--------------------------------------------------------------------------------

		Task<string> GetGlobalSetting(cSettingKeys.GlobalSettings.String peKey, string ptDefault);
		/// <summary>
		/// Each value type has its own key type, so a GlobalSettings.Integer key passed with a bool
		/// default does not compile, because bool has no implicit conversion to int.
		/// </summary>
		Task<int> GetGlobalSetting(cSettingKeys.GlobalSettings.Integer peKey, int piDefault);
		Task<bool> GetGlobalSetting(cSettingKeys.GlobalSettings.Bool peKey, bool pbDefault);
		Task<decimal> GetGlobalSetting(cSettingKeys.GlobalSettings.Decimal peKey, decimal pdDefault);

		Task<int> SetGlobalSetting(cSettingKeys.GlobalSettings.String peKey, string ptValue);
		Task<int> SetGlobalSetting(cSettingKeys.GlobalSettings.Integer peKey, int piValue);
		Task<int> SetGlobalSetting(cSettingKeys.GlobalSettings.Bool peKey, bool pbValue);
		Task<int> SetGlobalSetting(cSettingKeys.GlobalSettings.Decimal peKey, decimal pdValue);

		Task<bool> IsEmailAlreadyUsed(string ptEmail, Guid poGuid);

		//--------------------------------------------------------------------------------
		// Profile Settings
		//--------------------------------------------------------------------------------

		void SetTransientProfileSetting(cSettingKeys.ProfileSettings.String ptKey, Guid poProfileId, string ptValue);
		/// <summary>
		/// Transient profile settings are set and removed synchronously through this pair, outside
		/// the Task-based Get and Set methods that follow.
		/// </summary>
		void RemoveTransientProfileSetting(cSettingKeys.ProfileSettings.String ptKey, Guid poProfileId);

		Task<string> GetProfileSetting(cSettingKeys.ProfileSettings.String peKey, Guid poProfileId, string ptDefault);
		Task<int> GetProfileSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poProfileId, int piDefault);
		/// <summary>
		/// The int and int? overloads share a key type, so C# chooses between them by the default
		/// argument. GetProfileSetting(key, id, 5) binds the int overload through an identity
		/// conversion, while passing null can only bind this one and yields Task&lt;int?&gt;.
		/// </summary>
		Task<int?> GetProfileSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poProfileId, int? piDefault);
		Task<bool> GetProfileSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poProfileId, bool pbDefault);
		Task<bool?> GetProfileSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poProfileId, bool? pbDefault);
		Task<decimal> GetProfileSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poProfileId, decimal pdDefault);
		Task<decimal?> GetProfileSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poProfileId, decimal? pdDefault);

		Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.String peKey, Guid poProfileId, string ptValue);
		Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poProfileId, int piValue);
		/// <summary>
		/// Setters pair the same way: an int argument picks the int overload, and an int? variable
		/// or a null picks this one.
		/// </summary>
		Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poProfileId, int? piValue);
		Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poProfileId, decimal pdValue);
		Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poProfileId, decimal? pdValue);
		Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poProfileId, bool pbValue);
		/// <summary>
		/// Bool and decimal use the same plain/nullable pairing in both getters and setters.
		/// </summary>
		Task<int> SetProfileSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poProfileId, bool? pbValue);

		//--------------------------------------------------------------------------------
		// Patient Settings
		//--------------------------------------------------------------------------------

		Task<string> GetPatientSetting(cSettingKeys.ProfileSettings.String peKey, Guid poPatientId, string ptDefault);
		/// <summary>
		/// Patient getters take the ProfileSettings key types with a patient Guid. The same key
		/// type can therefore be read per profile or per patient, depending on which method is
		/// called.
		/// </summary>
		Task<int> GetPatientSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poPatientId, int piDefault);
		Task<int?> GetPatientSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poPatientId, int? piDefault);
		Task<bool> GetPatientSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poPatientId, bool pbDefault);
		Task<bool?> GetPatientSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poPatientId, bool? pbDefault);
		Task<decimal> GetPatientSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poPatientId, decimal pdDefault);
		Task<decimal?> GetPatientSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poPatientId, decimal? pdDefault);
		/// <summary>
		/// DateTime values have their own eDateTime key type, and in this interface only the
		/// patient scope offers it.
		/// </summary>
		Task<DateTime> GetPatientSetting(cSettingKeys.ProfileSettings.eDateTime peKey, Guid poPatientId, DateTime pdDefault);
		Task<DateTime?> GetPatientSetting(cSettingKeys.ProfileSettings.eDateTime peKey, Guid poPatientId, DateTime? pdDefault);

		Task<int> SetPatientSetting(cSettingKeys.ProfileSettings.String peKey, Guid poPatientId, string ptValue);
		Task<int> SetPatientSetting(cSettingKeys.ProfileSettings.Integer peKey, Guid poPatientId, int piValue);
		/// <summary>
		/// Patient setters have no nullable overloads, so a nullable value must be unwrapped before
		/// it is stored here.
		/// </summary>
		Task<int> SetPatientSetting(cSettingKeys.ProfileSettings.Decimal peKey, Guid poPatientId, decimal pdValue);
		Task<int> SetPatientSetting(cSettingKeys.ProfileSettings.Bool peKey, Guid poPatientId, bool pbValue);
		Task<int> SetPatientSetting(cSettingKeys.ProfileSettings.eDateTime peKey, Guid poPatientId, DateTime pdValue);

		//--------------------------------------------------------------------------------
		// Cloud Related Settings
		//--------------------------------------------------------------------------------

		Task<bool> IsConnectedToCloud(Guid poProfileId);

		//--------------------------------------------------------------------------------
		// Settings Screen
		//--------------------------------------------------------------------------------

		Task<cSettings> GetFrequentlyUsedSettings();

		//--------------------------------------------------------------------------------
		// Account Store account
		//--------------------------------------------------------------------------------

		Task<string> GetAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String peSettingsKey, Guid poProfileId, string ptDefault = "");
		/// <summary>
		/// pbStoreInTransientSettings defaults to false, so callers that omit it take the
		/// non-transient path. The getter above defaults ptDefault to an empty string.
		/// </summary>
		Task SaveAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String peSettingsKey, Guid poProfileId, string ptValue, bool pbStoreInTransientSettings = false);

		/// <summary>
		/// This takes a raw string key rather than a typed one, so nothing at compile time ties the
		/// key to a known setting.
		/// </summary>
		void SetTransientSetting(string ptKey, Guid poProfileId, string ptValue);

		Task RemoveAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String peSettingsKey, Guid poProfileId);
		/// <summary>
		/// Synchronous counterpart to SetTransientSetting, also keyed by a raw string.
		/// </summary>
		void RemoveTransientSetting(string ptKey, Guid poProfileId);

		Task UpdateAccountSetting(cSettingKeys.cAccountStoreSettings.String peKey, Guid poProfileId, string ptValue);
		/// <summary>
		/// Shares its name with the patient getters but takes a cAccountStoreSettings key, so
		/// overload resolution picks it by key type alone. It has only a string variant.
		/// </summary>
		Task<string> GetPatientSetting(cSettingKeys.cAccountStoreSettings.String peKey, Guid poPatientId, string ptDefault);
		/// <summary>
		/// Takes only the profile Guid and no key, unlike the per-setting removal above.
		/// </summary>
		Task RemoveAccountStoreAccount(Guid poProfileId);
	}
}
