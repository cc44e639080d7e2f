// Stand-in mylife cloud: its state, kept as JSON files in the folder given at start, so a restart keeps it:
// accounts.json (accounts), locations.json (user locations), settings.json (updates, blocked versions, countries),
// distributors.json, patients/<online id>/patient.json (profile parts, changes), devicereadout.json (pump settings),
// events/<yyyyMM>.json (events of a month), and outbox/ (the mails it would send). Auth tokens live in memory only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Valrolin.mylife.Apps.Services.Cloud.DTO;

namespace Valrolin.mylife.CloudServer
{
    public class cAccount
    {
        public Guid UserId;
        public string Login;
        public string PasswordHash;
        public string Country;
        public string FirstName;
        public string LastName;
        public string Culture;
        public bool AcceptedTerms2018;
        public Guid PatientId;
    }

    public class cVersion
    {
        public int Platform;
        public string Version;
    }

    public class cSettings
    {
        public List<cApplicationUpdateDTO> Updates = new List<cApplicationUpdateDTO>();
        public List<cVersion> BlockedVersions = new List<cVersion>();
        public List<cCountryDTO> Countries = new List<cCountryDTO>();
    }

    /// <summary>A patient: its profile archive's parts and when each part or month of events last changed.</summary>
    public class cPatientRecord
    {
        public Guid OwnerId;
        public cPatientDTO Patient;
        public cDeviceDTO[] Devices;
        public cEventTypeDTO[] EventTypes;
        public cBoluscalcSettingsDTO BoluscalcSettings;
        public Dictionary<string, DateTime> Changed = new Dictionary<string, DateTime>();
    }

    public class cCloudState
    {
        private readonly string mtFolder;
        private readonly Dictionary<string, string> moTokens = new Dictionary<string, string>();

        public string Url { get; private set; }
        public Dictionary<string, cAccount> Accounts { get; private set; }
        public Dictionary<string, cUserDTO> Locations { get; private set; }
        public cSettings Settings { get; private set; }
        public List<cValrolinDistributorDTO> Distributors { get; private set; }

        public cCloudState(string ptFolder, string ptUrl)
        {
            mtFolder = ptFolder;
            Url = ptUrl;
            Directory.CreateDirectory(ptFolder);
            foreach (var ltDefault in new[] { "settings.json", "distributors.json" })
            {
                if (!File.Exists(Path.Combine(ptFolder, ltDefault)))
                    using (var loStream = typeof(cCloudState).Assembly.GetManifestResourceStream(ltDefault))
                    using (var loFile = File.Create(Path.Combine(ptFolder, ltDefault)))
                        loStream.CopyTo(loFile);
            }
            Accounts = new Dictionary<string, cAccount>(Load<Dictionary<string, cAccount>>("accounts.json") ?? new Dictionary<string, cAccount>(), StringComparer.OrdinalIgnoreCase);
            Locations = new Dictionary<string, cUserDTO>(Load<Dictionary<string, cUserDTO>>("locations.json") ?? new Dictionary<string, cUserDTO>(), StringComparer.OrdinalIgnoreCase);
            Settings = Load<cSettings>("settings.json");
            Distributors = Load<List<cValrolinDistributorDTO>>("distributors.json");
        }

        /// <summary>The file's value, or null when it isn't there.</summary>
        public T Load<T>(string ptFile)
        {
            string ltPath = Path.Combine(mtFolder, ptFile);
            return File.Exists(ltPath) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(ltPath)) : default(T);
        }

        public void Save(string ptFile, object poValue)
        {
            string ltPath = Path.Combine(mtFolder, ptFile);
            Directory.CreateDirectory(Path.GetDirectoryName(ltPath));
            File.WriteAllText(ltPath, "// mylife cloud stand-in state: " + ptFile + "\n" + JsonConvert.SerializeObject(poValue, Formatting.Indented));
        }

        public void SaveAccounts()
        {
            Save("accounts.json", Accounts);
        }

        public static string Hash(string ptLogin, string ptPassword)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(ptLogin.ToLowerInvariant() + "\n" + ptPassword)));
        }

        /// <summary>The app's policy: 8-15 characters, at least one lower case, one upper case and one number.</summary>
        public static void CheckPasswordPolicy(string ptPassword)
        {
            if (!Regex.IsMatch(ptPassword ?? "", "^(?=.*[a-z])(?=.*[A-Z])(?=.*[0-9]).{8,15}$"))
                throw new cSoapFault("Err_PasswordNotAccordingToPolicy", "password not according to policy");
        }

        public cAccount Account(string ptLogin)
        {
            cAccount loAccount;
            if (string.IsNullOrEmpty(ptLogin) || !Accounts.TryGetValue(ptLogin, out loAccount))
                throw new cSoapFault("Err_NoSuchAccount", "no such account: " + ptLogin);
            return loAccount;
        }

        public cAccount Authenticate(string ptLogin, string ptPassword)
        {
            var loAccount = Account(ptLogin);
            if (loAccount.PasswordHash != Hash(ptLogin, ptPassword ?? ""))
                throw new cSoapFault("Err_AuthenticationFailure", "wrong password");
            return loAccount;
        }

        public void CheckVersion(int piPlatform, string ptVersion)
        {
            if (Settings.BlockedVersions.Any(v => v.Platform == piPlatform && v.Version == ptVersion))
                throw new cSoapFault("BlockedVersion", "app version " + ptVersion + " is blocked");
        }

        public string NewToken(cAccount poAccount)
        {
            string ltToken = Guid.NewGuid().ToString("N");
            moTokens[ltToken] = poAccount.Login;
            return ltToken;
        }

        public cAccount AccountOf(string ptAuthToken)
        {
            string ltLogin;
            if (ptAuthToken == null || !moTokens.TryGetValue(ptAuthToken, out ltLogin))
                throw new cSoapFault("NoSuchAuchToken", "no such auth token");
            return Accounts[ltLogin];
        }

        public void DropToken(string ptAuthToken)
        {
            AccountOf(ptAuthToken);
            moTokens.Remove(ptAuthToken);
        }

        /// <summary>The country by ISO code or name, with the server itself as its service, or null.</summary>
        public cCountryDTO Country(string ptCountry)
        {
            var loCountry = Settings.Countries.FirstOrDefault(c => string.Equals(c.IsoAlpha, ptCountry, StringComparison.OrdinalIgnoreCase) || string.Equals(c.Name, ptCountry, StringComparison.OrdinalIgnoreCase));
            if (loCountry != null)
                loCountry.ServiceUrl = Url;
            return loCountry;
        }

        /// <summary>Writes the mail the cloud would send into outbox/.</summary>
        public void SendMail(string ptTo, string ptSubject, string ptText)
        {
            string ltPath = Path.Combine(mtFolder, "outbox", DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "_" + ptTo + ".txt");
            Directory.CreateDirectory(Path.GetDirectoryName(ltPath));
            File.WriteAllText(ltPath, "To: " + ptTo + "\nSubject: " + ptSubject + "\n\n" + ptText + "\n");
        }

        public string PatientFile(Guid poOnlineId, string ptFile)
        {
            return Path.Combine("patients", poOnlineId.ToString(), ptFile);
        }

        public cPatientRecord Patient(Guid poOnlineId)
        {
            return Load<cPatientRecord>(PatientFile(poOnlineId, "patient.json"));
        }

        /// <summary>The patient when the token's account owns it; otherwise the Authorization fault.</summary>
        public cPatientRecord OwnPatient(Guid poOnlineId, string ptAuthToken)
        {
            var loAccount = AccountOf(ptAuthToken);
            var loPatient = loAccount.PatientId == poOnlineId ? Patient(poOnlineId) : null;
            if (loPatient == null)
                throw new cSoapFault("Authorization", "no access to patient " + poOnlineId);
            return loPatient;
        }

        public List<string> EventMonths(Guid poOnlineId)
        {
            string ltFolder = Path.Combine(mtFolder, PatientFile(poOnlineId, "events"));
            return Directory.Exists(ltFolder) ? Directory.GetFiles(ltFolder, "*.json").Select(Path.GetFileNameWithoutExtension).OrderBy(m => m).ToList() : new List<string>();
        }

        public void DeletePatient(Guid poOnlineId)
        {
            Directory.Delete(Path.Combine(mtFolder, "patients", poOnlineId.ToString()), true);
        }
    }
}
