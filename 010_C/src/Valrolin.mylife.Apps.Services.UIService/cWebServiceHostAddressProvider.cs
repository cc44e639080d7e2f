/*
 * Resolves the web service URL from the last-used profile's settings, falling back to a
 * framework-level host address when no profile or profile URL is stored.
 */
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Resources.Constants;
using System;

namespace Valrolin.mylife.Apps.Services.UIService
{
    public class cWebServiceHostAddressProvider : iWebServiceHostAddressProvider
    {
        readonly iPCLFrameworkService moPclFrameworkService;
        readonly iUISettingsService moSettingsService;

        public cWebServiceHostAddressProvider(iPCLFrameworkService poPclFrameworkService, iUISettingsService poSettingsService)
        {
            moPclFrameworkService = poPclFrameworkService;
            moSettingsService = poSettingsService;           
        }

        public async Task<string> GetWebServiceUrl()
        {
            // The default is an empty string, so a missing key and a stored empty id both take the
            // fallback path.
            var loFeatureToggleServicesActivationToggleUserMapping =
                await moSettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.String.LastProfileId, string.Empty);
            if (string.IsNullOrEmpty(loFeatureToggleServicesActivationToggleUserMapping))
            {
             return DefaultWebserviceUrl;   
            }

            // The stored id must be a GUID string; otherwise Guid.Parse throws and the call fails
            // instead of falling back.
            string lsWebserviceAddress = await moSettingsService.GetProfileSetting(
                    cSettingKeys.ProfileSettings.String.WebServiceUrl, Guid.Parse(loFeatureToggleServicesActivationToggleUserMapping), string.Empty);
            return string.IsNullOrEmpty(lsWebserviceAddress) ? DefaultWebserviceUrl : lsWebserviceAddress;
        }

        /// <summary>
        /// This is computed on every access, so each fallback re-reads the framework setting rather
        /// than caching it.
        /// </summary>
        string DefaultWebserviceUrl => moPclFrameworkService.GetSettingValueByKey("service_host_address");
    }
}
