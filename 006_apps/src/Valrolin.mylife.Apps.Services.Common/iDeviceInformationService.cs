/*
 * Declares device and app queries: system language, app version strings and numbers, the current
 * eNetworkState, and a platform code as an int.
 */
using Valrolin.mylife.Apps.Common.Entities;
namespace Valrolin.mylife.Apps.Services.Common
{
	public interface iDeviceInformationService
	{
		string getDeviceSystemLanguage();

		string GetAppVersion();
		string GetAppVersionForWebservices();

		int GetAppVersionPatchLevel();
		int GetAppVersionCode();

		eNetworkState getDeviceNetworkState();

		int getAppPlattform();
	}
}
