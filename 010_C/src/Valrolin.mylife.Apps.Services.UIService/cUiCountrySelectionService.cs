/*
 * Binds a user profile to a country and to the web service host for that country. Country lookups
 * go through a country selector host. Its address is read from a global setting or, if that is
 * empty, fetched from the cloud service and then stored. A new cUserLocationService is built on
 * that address for each lookup. Once a country is found, its name and service address are saved as
 * profile settings and the cloud service is switched to that address. SwitchProfile and
 * ResetCountrySelectionAsync restore the host from saved settings or from the framework's
 * configured default.
 */
using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.Services.UIService
{
	public class cUiCountrySelectionService : iUICountrySelectionService
	{
		private readonly iUISettingsService moUISettingsService;
		private readonly iCloudService moCloudService;
		private readonly iUIDialogService moDialogService;
		private readonly iPCLFrameworkService moPclFramework;

		public cUiCountrySelectionService(iUISettingsService poUiSettingsService, iCloudService poCloudService, iUIDialogService poDialogService, iPCLFrameworkService poPclFramework)
		{
			this.moUISettingsService = poUiSettingsService;
			moCloudService = poCloudService;
			moDialogService = poDialogService;
			moPclFramework = poPclFramework;
		}

		/// <summary>
		/// Returns an empty string when the profile has no stored country.
		/// </summary>
		public async Task<string> SelectedCountryAsync(Guid piAppProfileId)
		{
			return await moUISettingsService.GetProfileSetting(cSettingKeys.ProfileSettings.String.CountryLocal, piAppProfileId, string.Empty);
		}

		public async Task<bool> UserExistsAsync(string ptLogin)
		{
			var tsHostBase = await GetCountrySelectorUrlAsync();

			var toLocationService = new cUserLocationService(tsHostBase);
			return await toLocationService.UserExistsAsync(ptLogin);
		}

		/// <summary>
		/// Settings change only on success. If the login already exists at the selector host, a
		/// message is shown and the result is false. If the selector knows no such country, the
		/// result is false with no message.
		/// </summary>
		public async Task<bool> TrySelectCountryForNewAccountAsync(string ptLogin, string ptCountry, Guid piAppProfileId)
		{
			if (await UserExistsAsync(ptLogin))
			{
				await moDialogService.ShowInfoMessageAsync(MylifeTranslation.Err_LoginAlreadyExisting);
				return false;
			}

		  var toCountryData = await GetCountryAsync(ptCountry);

		  if (toCountryData == null)
		  {
				return false;
		  }

			await SetCountryData(toCountryData, piAppProfileId);

			return true;
		}

		/// <summary>
		/// Uses the country the selector host has recorded for the login, not one picked by the
		/// user. Returns false when the host knows no such user.
		/// </summary>
		public async Task<bool> TrySelectCountryForExistingAccountAsync(string ptLogin, Guid piAppProfileId)
		{
			var tsHostBase = await GetCountrySelectorUrlAsync();

			var toLocationService = new cUserLocationService(tsHostBase);

			var toUserInfo = await toLocationService.GetUserAsync(ptLogin);

		  if (toUserInfo == null)
		  {
				return false;
			}

			var toCountryData = toUserInfo.Country;

			await SetCountryData(toCountryData, piAppProfileId);

			return true;
		}

		/// <summary>
		/// Always resets the global web service address to the configured default. The profile's
		/// stored country is cleared only when a non-default id is passed, so a call with no
		/// argument leaves every profile's country as it is.
		/// </summary>
		public async Task ResetCountrySelectionAsync(Guid piAppProfileId = default(Guid))
		{
			var tsDefaultCountrySelectorBaseUrl = moPclFramework.GetSettingValueByKey("service_host_address");
			await moUISettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.String.WebserviceBaseUrl,
				 tsDefaultCountrySelectorBaseUrl);

			if (piAppProfileId != default(Guid))
			{
				await moUISettingsService.SetProfileSetting(cSettingKeys.ProfileSettings.String.CountryLocal,
					 piAppProfileId,
					 string.Empty);
			}
		}

		public async Task SwitchProfile(Guid piAppProfileId)
		{
			// Falls back to the configured default host when the profile has no stored service
			// address.
			var tsServiceBase = await moUISettingsService.GetProfileSetting(cSettingKeys.ProfileSettings.String.WebServiceUrl,
																															piAppProfileId,
																															moPclFramework.GetSettingValueByKey("service_host_address"));

			await (moCloudService as aBaseService)?.SwitchHostAddresses(tsServiceBase);
		}

		/// <summary>
		/// Writes the resolved address back on every call, so once a non-empty address is stored
		/// the cloud service is not asked again.
		/// </summary>
		private async Task<string> GetCountrySelectorUrlAsync()
		{
			var tsDefaultCountrySelectorBaseUrl = await moUISettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.String.CountrySelectorUrl, string.Empty);

			string tsHostBase;

			if (string.IsNullOrEmpty(tsDefaultCountrySelectorBaseUrl))
			{
				tsHostBase = await moCloudService.GetCountrySelectorUrl();
			}
			else
			{
				tsHostBase = tsDefaultCountrySelectorBaseUrl;
			}

			await moUISettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.String.CountrySelectorUrl, tsHostBase);

			return tsHostBase;
		}

		private async Task<cCountryDTO> GetCountryAsync(string ptCountry)
		{
			var tsHostBase = await GetCountrySelectorUrlAsync();

			var toLocationService = new cUserLocationService(tsHostBase);
			var toCountryData = await toLocationService.GetCountryAsync(ptCountry);
			return toCountryData;
		}

		private async Task SetCountryData(cCountryDTO ptUserCountryInfo, Guid piAppProfileId)
		{
			var toTasks = new Task[3];

			// CountryLocal and CountryRemote are both set to the country name. The service address
			// is stored separately.
			toTasks[0] = moUISettingsService.SetProfileSetting(cSettingKeys.ProfileSettings.String.CountryLocal,
															 piAppProfileId,
															ptUserCountryInfo.Name);

			var toCountryCodeSaveTask = moUISettingsService.SetProfileSetting(cSettingKeys.ProfileSettings.String.CountryRemote,
																					 piAppProfileId,
																					 ptUserCountryInfo.Name);

			var toCountryUrlTask = moUISettingsService.SetProfileSetting(cSettingKeys.ProfileSettings.String.WebServiceUrl,
																					piAppProfileId,
																					ptUserCountryInfo.ServiceUrl);

			//do not await single tasks wait until all are finished.
			await Task.WhenAll(toCountryCodeSaveTask, toTasks[0], toCountryUrlTask);

			// The host is switched only after all three profile writes have completed. This keeps
			// the stored WebServiceUrl in step with the active host.
			await (moCloudService as aBaseService)?.SwitchHostAddresses(ptUserCountryInfo.ServiceUrl);
		}
	}
}
