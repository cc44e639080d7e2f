using System;
using System.Resources;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Provider;
using Android.Util;
using MvvmCross.Plugins.File;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using Valrolin.mylife.Apps.Common.Entities;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Logging;
using Java.Util;

namespace Valrolin.mylife.Apps.UI.Droid.Services
{
	/// <summary>
	/// Android implementation of the device information service; lookup failures fall back to
	/// default values rather than throwing, except in GetAppVersion.
	/// </summary>
	class cDroidDeviceInformationService : iDeviceInformationService
	{
		#region Internal Methods

		public string getDeviceSystemLanguage()
		{
			try
			{
				// If the default locale cannot be read, the error is logged and "en" is returned.
				return Locale.Default.Language;
			}
			catch (Exception e)
			{
				// log exception
				cLogger.LogError(this, e.Message);

				// default to English
				return "en";
			}
		}


		public string GetAppVersion()
		{
			// Needs a current top activity; exceptions from the package lookup reach the caller.
			IMvxAndroidCurrentTopActivity lCurrentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();

			PackageInfo lInfo = lCurrentActivity.Activity.PackageManager
							   .GetPackageInfo(lCurrentActivity.Activity.PackageName, 0);
			return lInfo.VersionName;
		}

		/// <summary>
		/// Gets the Application version for Android WebService calls 
		/// Returns Android Manifest > Version Code > xyz0000  xyz = AppVersionString 
		/// </summary> 
		public string GetAppVersionForWebservices()
		{
			return GetAppVersionPatchLevel().ToString();
		}

		/// <summary>
		/// Gets the Version Code without its last 4 digits if it has 9 or more digits
		/// </summary>
		/// <returns>shortened Version Code</returns>
		public int GetAppVersionPatchLevel()
		{
			int AppVersionCode = GetAppVersionCode();
			// Only codes with nine or more digits are shortened, by integer division. For example,
			// 123450001 becomes 12345, and 12345 stays 12345.
			if (AppVersionCode >= 100000000)
			{
				AppVersionCode = AppVersionCode / 10000;
			}
			return AppVersionCode;
		}

		/// <summary>
		/// Gets Version Code from Android Manifest
		/// </summary>
		/// <returns>VersionCode</returns>
		public int GetAppVersionCode()
		{
			int versionCode;
			Context appContext = Android.App.Application.Context;

			try
			{
				versionCode = appContext.PackageManager.GetPackageInfo(appContext.PackageName, 0).VersionCode;
			}
			catch (Exception ex)
			{
				cLogger.LogException<cDroidDeviceInformationService>(ex, "Cannot determine App Version Code: ");
				// Callers get 0 instead of an exception when the package lookup fails.
				versionCode = 0;
			}

			return versionCode;
		}

		public eNetworkState getDeviceNetworkState()
		{
			try
			{
				ConnectivityManager cManager = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);
				NetworkInfo nwifi = cManager.ActiveNetworkInfo;

				// No active network or one not yet connected counts as None. Any connected type
				// other than Wifi is reported as Cellular, and any exception as Indeterminate.
				if (nwifi == null || !nwifi.IsConnected)
				{
					return eNetworkState.None;
				}
				else if (nwifi.Type == ConnectivityType.Wifi)
				{
					return eNetworkState.Wifi;
				}
				return eNetworkState.Cellular;
			}
			catch (Exception)
			{
				return eNetworkState.Indeterminate;
			}
		}

		/// <summary>
		/// returns the app platform
		/// </summary>
		public int getAppPlattform()
		{
			return 2;
		}

		#endregion Internal Methods
	}
}
