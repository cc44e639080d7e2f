/*
 * One object stands in for the five platform interfaces that the storage and UI code ask for,
 * backed by a fresh temp folder per instance. CreateStorage hands this same object in for three of
 * the service's parameters, so paths, device data and formatting all come from one place. The
 * public fields let a test set the network state and the service host address.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using MvvmCross.Plugins.File;
using Valrolin.mylife.Apps.Common.Entities;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.Tests
{
    // the platform services of 001_UI, as the tests hand them in through the project's interfaces: an Android phone with its own folder
    public class cTestPlatform : iPathService, iFileService, iPCLFrameworkService, iDeviceInformationService, iFormattingService
    {
        /// <summary>
        /// A new Guid per instance keeps tests from sharing database files.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "mylife-tests", Guid.NewGuid().ToString());
        public string ServiceHostAddress;
        public eNetworkState NetworkState = eNetworkState.None;

        // the app's storage on this phone's folder, as the start joins it
        public cStorageService CreateStorage(cTransaction poTransaction = null) =>
            new cStorageService(this, new MvxFileStore(Folder), null, new cDatabaseCreatorAsync(poTransaction ?? new cTransaction()), this, this);

        /// <summary>
        /// Only the path is given and the folder is not created here, so a test can tell whether a
        /// backup ran by checking whether the folder exists.
        /// </summary>
        public string GetPathForDatabaseBackup() => Path.Combine(Folder, "Download");
        /// <summary>
        /// Creates the folder on demand, so the storage can ask for it before anything has been
        /// written.
        /// </summary>
        public string GetPersonalFolder() => Directory.CreateDirectory(Folder).FullName;
        public bool Exists(string poPath) => File.Exists(poPath);
        public void Delete(string poPath) => File.Delete(poPath);
        public List<string> GetKeys(ResourceManager poRM) => poRM.GetResourceSet(CultureInfo.InvariantCulture, true, true).Cast<DictionaryEntry>().Select(loEntry => (string)loEntry.Key).ToList();
        /// <summary>
        /// Only the service host key is answered; any other key gives null.
        /// </summary>
        public string GetSettingValueByKey(string ptKey) => ptKey == "service_host_address" ? ServiceHostAddress : null;
        public string getDeviceSystemLanguage() => "en-GB";
        public string GetAppVersion() => "1.0";
        public string GetAppVersionForWebservices() => "1.0";
        public int GetAppVersionPatchLevel() => 0;
        public int GetAppVersionCode() => 1;
        public eNetworkState getDeviceNetworkState() => NetworkState;
        public int getAppPlattform() => cCommon.PLATFORM_IDENTIFIER_ANDROID;
        public string GetDecimalSeparator() => ".";
        public string ConvertToDeviceShortDateFormat(DateTime poDateTime) => poDateTime.ToShortDateString();
        public string ConvertToDeviceTimeFormat(DateTime poDateTime) => poDateTime.ToShortTimeString();
        public string ConvertToDeviceDateTimeFormat(DateTime poDateTime) => poDateTime.ToString();
    }
}
