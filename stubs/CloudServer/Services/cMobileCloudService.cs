// Stand-in mylife cloud: the Cloud service (IMylifeCloudService): distributors from distributors.json, update check and
// blocked versions from settings.json, invitations (mailed to outbox/), and the country selector: the server itself.
using System;
using System.Linq;
using Newtonsoft.Json;

namespace Valrolin.mylife.CloudServer
{
    public class cMobileCloudService
    {
        private readonly cCloudState moState;

        public cMobileCloudService(cCloudState poState)
        {
            moState = poState;
        }

        public string GetValrolinDistributorList(string authToken, DateTime lastUpdate)
        {
            return JsonConvert.SerializeObject(moState.Distributors.Where(d => d.LastEditTimeStamp > lastUpdate).ToArray());
        }

        /// <summary>The newest update offered for the platform when it is newer than the app's version; empty for none.</summary>
        public string CheckForUpdate(string authToken, int appPlatform, string appVersion, string language)
        {
            var loUpdate = moState.Settings.Updates.Where(u => u.Platform == appPlatform && AsVersion(u.Version) > AsVersion(appVersion))
                                                   .OrderByDescending(u => AsVersion(u.Version)).FirstOrDefault();
            return loUpdate == null ? "" : JsonConvert.SerializeObject(loUpdate);
        }

        // a version as the app sends it: "x.y.z", or Android's version code ("10600")
        static Version AsVersion(string ptVersion) => Version.TryParse(ptVersion.Contains('.') ? ptVersion : ptVersion + ".0", out Version loVersion) ? loVersion : new Version();

        public bool InviteUser(string emailAddress, string lastName, string firstName, string ptLanguage, string authToken)
        {
            var loAccount = moState.AccountOf(authToken);
            moState.SendMail(emailAddress, "Invitation to mylife", "Dear " + firstName + " " + lastName + ",\n" + loAccount.Login + " invites you to the mylife app and a mylife online account.");
            return true;
        }

        public bool IsVersionBlocked(int appPlatformId, string appVersion, string language)
        {
            return moState.Settings.BlockedVersions.Any(v => v.Platform == appPlatformId && v.Version == appVersion);
        }

        public string GetCountrySelectorUrl()
        {
            return moState.Url;
        }
    }
}
