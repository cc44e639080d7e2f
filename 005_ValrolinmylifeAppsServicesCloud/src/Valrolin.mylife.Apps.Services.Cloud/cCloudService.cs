using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Proxy;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Archive;
using Valrolin.mylife.Apps.Services.Storage;
using System.Collections.ObjectModel;
using System.Threading;

namespace Valrolin.mylife.Apps.Services.Cloud
  {
  /// <summary>
  /// Facade over five web service proxies. The proxies are created lazily on the first call from
  /// the URL given by the host address provider.
  /// </summary>
  public class cCloudService : aBaseService, iCloudService
    {

    private readonly iWebServiceHostAddressProvider moWebServiceHostAddressProvider;
    private cAuthServiceProxy moAuthServiceProxy;
    private cAccountServiceProxy moAccountServiceProxy;
    private cCloudServiceProxy moCloudServiceProxy;
    private cSyncServiceProxy moSyncServiceProxy;
    private cFix153ServiceProxy moFix153ServiceProxy;
    private readonly SemaphoreSlim moProxySetupSemaphore;
    /// <summary>
    /// Volatile because it is written under the semaphore but read from whichever thread the
    /// continuation resumes on.
    /// </summary>
    private volatile bool mbIsProxiesSetup;

    public int AppPlatformId { get; set; }

    public string AppVersion { get; set; }

    /// <summary>
    /// Platform id and app version are read once here. They are sent with login, update and version
    /// checks, and patient creation.
    /// </summary>
    public cCloudService(iDeviceInformationService poDeviceInformationService, iWebServiceHostAddressProvider poWebServiceHostAddressProvider)
      {
      AppPlatformId = poDeviceInformationService.getAppPlattform();
      AppVersion = poDeviceInformationService.GetAppVersionForWebservices();
      this.moWebServiceHostAddressProvider = poWebServiceHostAddressProvider;
      moProxySetupSemaphore = new SemaphoreSlim(1);
      }

    /// <summary>
    /// Use this function for all web service communication.
    /// Authenticates first, then runs w/e call, then logs out
    /// </summary>
    public async Task<T> AuthenticateAndRun<T>(String ptUserName, String ptPassword, Func<String, Task<T>> poMethod)
      {
      // Login sits outside the try. If it fails, no token exists and Logout is not attempted.
      cAuthDTO loAuthDTO = await Authenticate(ptUserName, ptPassword);
      try
        {
        return await poMethod(loAuthDTO.AuthToken);
        }
      finally
        {
        // Runs even when poMethod throws. If Logout itself throws, that exception replaces the one
        // from poMethod.
        await Logout(loAuthDTO.AuthToken);
        }
      }

    /// <summary>
    /// logs in, returns AuthToken
    /// </summary>
    public Task<cAuthDTO> Authenticate(string ptLogin, string ptPassword)
      {
      return RunWebMethod(async () =>
        {
        var lsUserBasedDTO = await moAuthServiceProxy.LoginAsync(AppPlatformId, AppVersion, ptLogin, ptPassword);
          var loUserBasedDTO = lsUserBasedDTO.JsonDeserialize<cAuthDTO>();

          return loUserBasedDTO;
          });
      }

    /// <summary>
    /// Invalidate AuthenticationToken on Server (usually no interest in return value)
    /// </summary>
    public Task<Boolean> Logout(String ptAuthToken)
      {
      return RunWebMethod(() =>
        {
        return moAuthServiceProxy.LogoutAsync(ptAuthToken);
      });
      }
    public Task<Boolean> HasAcceptedTerms2018(String[] ptLogin)
      {
      return RunWebMethod(() =>
      {
        return moAccountServiceProxy.HasAcceptedTerms2018(ptLogin);
      });
    }
    public Task<Boolean> SetUsersAcceptedTerms2018(String[] ptLogin)
      {
      return RunWebMethod(() =>
      {
        return moAccountServiceProxy.SetUsersAcceptedTerms2018(ptLogin);
      });
      }
    /// <summary>
    /// creates a new user account, also called signup or registration
    /// </summary>
    public Task<Boolean> CreateAccount(string ptLoginName, string ptPassword, string ptCountry, string ptFirstname, string ptLastname, string ptLanguage)
      {
      return RunWebMethod(() =>
      {
      return moAccountServiceProxy.CreateAccountAsync(ptLoginName, ptPassword, ptCountry, ptFirstname, ptLastname, ptLanguage);
      });
      }

    /// <summary>
    /// Sends an email to the user, that email contains a link for setting up a new password. When that link is activated the password is changed and email+ new password is sent via email to the user
    /// </summary>
    public Task<Boolean> ResetPassword(string ptLoginName, string ptLanguage)
      {
      return RunWebMethod(() =>
      {
      return moAccountServiceProxy.ResetPasswordAsync(ptLoginName, ptLanguage);
      });
      }

    /// <summary>
    /// Changes the user’s password and sends a notification email afterwards
    /// </summary>
    public Task<Boolean> ChangePassword(String ptNewPassword, String ptLanguage, String ptUsername, String ptPassword)
      {
      // RunWebMethod runs twice here, once via Authenticate and once for the change. That is
      // harmless because setup happens only once.
      return AuthenticateAndRun(ptUsername, ptPassword, (ltAuthToken) =>
      {
      return RunWebMethod(() =>
      {
      return moAccountServiceProxy.ChangePasswordAsync(ptUsername, ptNewPassword, ltAuthToken, ptLanguage);
      });
      });
      }
    

    /// <summary>
    /// Returns a list of valrolin distributors which were updated since defined last request time. To get all functions give the date time ‘1.1.1900’
    /// </summary>
    public Task<cValrolinDistributorDTO[]> GetValrolinDistributorList(DateTime ptLastUpdate)
      {
      const String ltAuthToken = "";
      return RunWebMethod(async () =>
      {
      var lsJsonUserBased = await moCloudServiceProxy.GetValrolinDistributorList(ltAuthToken, ptLastUpdate);
          var loUserBasedDTO = lsJsonUserBased.JsonDeserialize<cValrolinDistributorDTO[]>();
          return loUserBasedDTO;
      });
      }

    /// <summary>
    /// If the version reported is lower than the version in the ServiceApp, the ApodicationUpdateDTO is set with the data of the next version. If no update is available the service returns null as result.
    /// </summary>
    public Task<cApplicationUpdateDTO> CheckForUpdate(String ptLanguage)
      {
      return RunWebMethod(async () =>
      {
      var ltJson = await moCloudServiceProxy.CheckForUpdateAsync(String.Empty, AppPlatformId, AppVersion, ptLanguage);
          // A null or empty reply means no update, so null is returned instead of deserializing.
          if (String.IsNullOrEmpty(ltJson))
          return null;

          var loUserBasedDTO = ltJson.JsonDeserialize<cApplicationUpdateDTO>();
          return loUserBasedDTO;
      });
      }

    /// <summary>
    /// Sends an email to an email address with the invitation to download the mylife app and register for a MyLife online account. This can be used in case a clinic wants to inform the patient to use the online service.
    /// </summary>
    public Task<Boolean> InviteUser(String ptEmailAddress, String ptLastName, String ptFirstName, String ptLanguage, String ptUsername, String ptPassword)
      {
      // The token-based overload is used inside the login/logout wrapper. Callers holding a token
      // can call it directly.
      return AuthenticateAndRun(ptUsername, ptPassword, (ltAuthToken) => InviteUser(ptEmailAddress, ptLastName, ptFirstName, ptLanguage, ltAuthToken));
      }

    public Task<Boolean> InviteUser(String ptEmailAddress, String ptLastName, String ptFirstName, String ptLanguage, String ptAuthToken)
      {
      return RunWebMethod(() =>
      {
      return moCloudServiceProxy.InviteUser(ptEmailAddress, ptLastName, ptFirstName, ptLanguage, ptAuthToken);
      });
      }

    /// <summary>
    /// Checks if the version is blocked
    /// </summary>
    public Task<Boolean> IsVersionBlocked(String ptLanguage)
      {
      return RunWebMethod(() =>
      {
      return moCloudServiceProxy.IsVersionBlockedAsync(AppPlatformId, AppVersion, ptLanguage);
      });
      }

    /// <summary>
    /// downloads a new patient from the cloud where the  online patient Id is given
    /// </summary>
    public Task<cPatientDTO> GetPatient(Guid poOnlinePatientId, String ptUsername, String ptPassword)
      {
      return AuthenticateAndRun(ptUsername, ptPassword, (ltAuthToken) => GetPatient(poOnlinePatientId, ltAuthToken));
      }

    public Task<cPatientDTO> GetPatient(Guid poOnlinePatientId, String ptAuthToken)
      {
      return RunWebMethod(async () =>
      {
      var lsZipData = await moSyncServiceProxy.GetPatient(poOnlinePatientId, ptAuthToken);
          using (var loZipArchiveProfile = new cZipArchiveProfile(lsZipData))
          {
          cPatientDTO loPatientDTO;
          if (loZipArchiveProfile.ZipEntryPatient.TryGetObject(out loPatientDTO))
            {
            List<cDeviceDTO> loDevices = null;
            // A missing devices entry becomes an empty array, so Devices is never null on this
            // path.
            if (!loZipArchiveProfile.ZipEntryDevices.TryGetList(out loDevices))
              {
              loDevices = new List<cDeviceDTO>();
              }
            loPatientDTO.Devices = loDevices.ToArray();

            List<cEventTypeDTO> loEventTypes;
            // Event types get the same treatment: missing means empty, never null.
            if (!loZipArchiveProfile.ZipEntryEventTypes.TryGetList(out loEventTypes))
              {
              loEventTypes = new List<cEventTypeDTO>();
              }
            loPatientDTO.EventTypes = loEventTypes.ToArray();

            // The bolus settings entry may be absent. In that case BoluscalcSettings is left as
            // the patient entry set it.
            if (loZipArchiveProfile.ZipEntryBolusCalcSettings != null)
              {
              cBoluscalcSettingsDTO loBoluscalcSettingsDTO = null;
              loZipArchiveProfile.ZipEntryBolusCalcSettings.TryGetObject(out loBoluscalcSettingsDTO);
              loPatientDTO.BoluscalcSettings = loBoluscalcSettingsDTO;
              }

          }
          return loPatientDTO;
          }
      });
      }

    /// <summary>
    /// Commits patient data to the cloud. Data includes: demographic data, event types, system settings, devices
    /// </summary>
    public Task<Boolean> SendPatient(cPatientDTO poPatient, String ptUsername, String ptPassword)
      {
      return AuthenticateAndRun(ptUsername, ptPassword, (ltAuthToken) => SendPatient(poPatient, ltAuthToken));
      }

    public Task<Boolean> SendPatient(cPatientDTO poPatient, String ptAuthToken)
      {
      return RunWebMethod(async () =>
      {
        // The whole patient (demographics, event types, settings, devices) is packed into one
        // archive for a single upload.
        var loZipArchiveProfile = new cZipArchiveProfile(poPatient);
        var lbyZipArchiveProfile = loZipArchiveProfile.ToByteArray();
        return await moSyncServiceProxy.SendPatient(lbyZipArchiveProfile, ptAuthToken);
      });
      }

    /// <summary>
    /// Create a new patient in the cloud and connect him to a doctor, given as username/password
    /// </summary>
    /// <returns>tO integer (0=successful, 1= failed, 20= license expired, 99= unknown)</returns>
    public Task<cCreatePatientOutDTO> CreatePatient(cPatientDTO poPatient, String ptUsername, String ptPassword)
      {
      // This does not go through AuthenticateAndRun. The credentials, platform id and version go
      // straight to the proxy in one request.
      return RunWebMethod(async () =>
      {
      using (var loZipArchiveProfile = new cZipArchiveProfile(poPatient))
        {
        var ltZipArchiveProfile = loZipArchiveProfile.ToByteArray();
            // The reply is JSON describing the outcome, not a plain flag.
            var lsJson = await moSyncServiceProxy.CreatePatient(ltZipArchiveProfile, ptUsername, ptPassword, AppPlatformId, AppVersion);
            return lsJson.JsonDeserialize<cCreatePatientOutDTO>();
        }
      });
      }

    /// <summary>
    /// Upload and download pump settings. Am empty array means no record is available for upload/download
    /// </summary>
    public Task<List<cDeviceUploadDTO>> SyncPumpSettings(Guid poPatientId, Guid poOnlinePatientId, List<cDeviceUploadDTO> poLocalSettings, String ptUsername, String ptPassword, Boolean pbSendOnly)
      {
      return AuthenticateAndRun(ptUsername, ptPassword, (ltAuthToken) =>
      {
      return SyncPumpSettings(poPatientId, poOnlinePatientId, poLocalSettings, ltAuthToken, pbSendOnly);
      });
      }

    public Task<List<cDeviceUploadDTO>> SyncPumpSettings(Guid poPatientId, Guid poOnlinePatientId, List<cDeviceUploadDTO> poLocalSettings, String ptAuthToken, Boolean pbSendOnly)
      {
      return RunWebMethod(async () =>
      {
      
        Byte[] lbyUploadZipData = null;
        // An empty local list sends a null upload rather than an empty archive. A null list throws
        // here.
        if (poLocalSettings.Any())
        {
          lbyUploadZipData = new cZipArchiveDeviceReadout(poLocalSettings, poPatientId).ToByteArray();
        }


        var lbyZipData = await moSyncServiceProxy.SyncPumpSettings(poOnlinePatientId, lbyUploadZipData, ptAuthToken);

        // Send-only returns null without reading the response archive.
        if (pbSendOnly)
        {
          return null;
        }

        using (var loZipArchiveDeviceReadout = new cZipArchiveDeviceReadout(lbyZipData))
        {
          List<cDeviceUploadDTO> loDeviceUploadDto;
          if (loZipArchiveDeviceReadout.ZipEntryDeviceReadout.TryGetList(out loDeviceUploadDto))
          {
            foreach (var device in loDeviceUploadDto)
            {
              // Downloaded readouts are stamped with the local patient id passed in, not the
              // online one used for the request.
              device.PatientId = poPatientId;
            }
            return loDeviceUploadDto;
          }
          // Null, not an empty list, when the response has no readout entry. Callers must handle
          // both.
          return null;
        }
      });
      }

    /// <summary>
    /// Call this when sync begins. If the server supports sync mode, the correct mode for sync is returned
    /// </summary>
    public Task<cSyncSessionDTO> StartSynchronizationAsync(Guid poOnlinePatientId, DateTime? poLastSync, DateTime poLocalTime, String ptUserName, String ptPassword)
      {
      return AuthenticateAndRun(ptUserName, ptPassword, (ltAuthToken) =>
      {
      return StartSynchronizationAsync(poOnlinePatientId, poLastSync, poLocalTime, ltAuthToken);
      });
      }

    public Task<cSyncSessionDTO> StartSynchronizationAsync(Guid poOnlinePatientId, DateTime? poLastSync, DateTime poLocalTime, String ptAuthToken)
      {
      return RunWebMethod(async () =>
      {
      var lsJson = await moSyncServiceProxy.StartSynchronizationAsync(poOnlinePatientId, poLastSync, poLocalTime, ptAuthToken);
        return lsJson.JsonDeserialize<cSyncSessionDTO>();
      });
      }

    /// <summary>
    /// Gets the online patient id for patients with share rights <= admin (used to connect diabetes manager).
    /// </summary>
    public Task<Guid?> GetOnlinePatientId(string ptUserName, string ptPassword)
      {
      // Passes the token-based overload as a method group, so login and logout wrap the patient
      // list query.
      return AuthenticateAndRun<Guid?>(ptUserName, ptPassword, GetOnlinePatientId);
      }

    public Task<Guid?> GetOnlinePatientId(string ptAuthToken)
      {
      return RunWebMethod<Guid?>(async () =>
      {
      var loOnlinePatientIdCollection = new ObservableCollection<Guid>();
          var loSharedPatientIdCollection = new ObservableCollection<Guid>();
          var ltSyncSessionIdCollection = await moSyncServiceProxy.SyncPatientList(loOnlinePatientIdCollection, loSharedPatientIdCollection, ptAuthToken);
          var loSessionIdCollection = ltSyncSessionIdCollection.JsonDeserialize<List<cPatientRightsDTO>>();
          if (loSessionIdCollection != null)
          {
          // SingleOrDefault throws if the list holds more than one entry. An empty list yields
          // null.
          var loPFAddedSync = loSessionIdCollection.SingleOrDefault();
          // An id is returned only for a single entry whose Access is non-zero. Otherwise the
          // result is null.
          if (loPFAddedSync != null && loPFAddedSync.Access != 0)
              return loPFAddedSync.OnlinePatientId;
          }
          return null;
      });
      }

    /// <summary>
    /// Upload and download events. The request is sent in pieces per month to reduce server memory load
    /// </summary>
    public Task<List<cEventDTO>> SyncEvents(Guid poPatientId,Guid poOnlinePatientId,List<cEventDTO> poEvents,List<String> poServerMonths ,String ptAuthToken,CancellationToken poCancellationToken)
      {
      return RunWebMethod(async () =>
      {
      var loRetLocalEvents = new List<cEventDTO>();
        var loLocalMonthsLUT = new Dictionary<String, List<cEventDTO>>();

        foreach (var loEvent in poEvents)
        {
        // Events are grouped by their UTC month, not their local month. For example, 1 Mar 00:30
        // at UTC+2 is 28 Feb 22:30 UTC and gets key "202302". Server month strings must use the
        // same yyyyMM form to match.
        var loEventDateTimeUTC = cDateTimeService.ConvertToDateTimeUTC(loEvent.EventDateTime);
        var ltKey = String.Format("{0:D4}{1:D2}", loEventDateTimeUTC.Year, loEventDateTimeUTC.Month);

        List<cEventDTO> loLocalMonth;
        if (!loLocalMonthsLUT.TryGetValue(ltKey, out loLocalMonth))
        {
            loLocalMonth = new List<cEventDTO>();
            loLocalMonthsLUT.Add(ltKey, loLocalMonth);
        }
        loLocalMonth.Add(loEvent);
        }

        // A month known only to the server gets a null list. It is still requested, with nothing
        // to upload, so its events are downloaded. For example, local 202301/202302 and server
        // 202302/202303 give three requests.
        foreach (var ltKVMonth in poServerMonths)
        {
        if (!loLocalMonthsLUT.ContainsKey(ltKVMonth))
        {
            loLocalMonthsLUT.Add(ltKVMonth, null);
        }
        }
        //create the needed months list from the local and the remote data. Simply a union without doubles.



        foreach (var ltKVMonth in loLocalMonthsLUT)
        {
        // Checked before each month's request. A cancel throws and discards the events already
        // collected.
        poCancellationToken.ThrowIfCancellationRequested();
        Byte[] lbyUploadZipData = null;
            if (ltKVMonth.Value != null)
            {
            using (var loZipArchiveEvent = new cZipArchiveEvent(ltKVMonth.Value, poPatientId))
            {
                lbyUploadZipData = loZipArchiveEvent.ToByteArray();
            }
        }

        // The upload is null for server-only months.
        var lbyZipData = await moSyncServiceProxy.SyncEvents(poOnlinePatientId, ltKVMonth.Key, lbyUploadZipData, ptAuthToken);

        // A month with no server data adds nothing to the result.
        if (lbyZipData != null)
        {
            using (var loZipArchiveEvent = new cZipArchiveEvent(lbyZipData))
            {
            List<cEventDTO> loServerEvents;
            if (loZipArchiveEvent.ZipEntryEvent.TryGetList(out loServerEvents))
            {
                if (loServerEvents != null)
                    loRetLocalEvents.AddRange(loServerEvents);
            }
            }
        }
        }

        return loRetLocalEvents;
      });
      }

    /// <summary>
    /// Upload and download events. The request is sent in pieces per month to reduce server memory load
    /// </summary>
    public Task<List<cEventDTO>> SyncEvents(Guid poPatientId, Guid poOnlinePatientId, List<cEventDTO> poEvents, List<String> poServerMonths, String ptUsername, String ptPassword, CancellationToken poCancellationToken)
      {
      return AuthenticateAndRun(ptUsername, ptPassword, (ltAuthToken) =>
      {
          return SyncEvents(poPatientId, poOnlinePatientId, poEvents, poServerMonths, ltAuthToken, poCancellationToken);
      });
      }


    /// <summary>
    /// Returns whether a complete synchronisation needs to be done or not (new 1.5.3 sync strategy)
    /// </summary>
    public Task<Boolean> IsCompleteSyncRequired(Guid poOnlinePatientId, DateTime pdtOldestEventDateTimeUTC, String ptAuthToken)
      {
      return RunWebMethod(() =>
      {
      return moFix153ServiceProxy.IsCompleteSyncRequiredAsync(poOnlinePatientId, pdtOldestEventDateTimeUTC, ptAuthToken);
      });
      }

    /// <summary>
    /// Returns the country selector url
    /// </summary>
    public Task<String> GetCountrySelectorUrl()
      {
      return RunWebMethod(async () =>
      {
      String ltText = await moCloudServiceProxy.GetCountrySelector();
        return ltText;
      });
      }

    public override async Task SwitchHostAddresses(String poNewHostAddress)
      {
      // Proxies may not exist yet. Setting them up first keeps the switch from dereferencing null
      // fields. Later calls keep the new address because setup never runs twice.
      await EnsureProxiesIsSetup();
      moCloudServiceProxy.SwitchHostAddress(poNewHostAddress);
      moAuthServiceProxy.SwitchHostAddress(poNewHostAddress);
      moAccountServiceProxy.SwitchHostAddress(poNewHostAddress);
      moSyncServiceProxy.SwitchHostAddress(poNewHostAddress);
      moFix153ServiceProxy.SwitchHostAddress(poNewHostAddress);
      }

    /// <summary>
    /// Every web call passes through here, so the lambdas read the proxy fields only after setup
    /// has assigned them.
    /// </summary>
    protected override async Task<T> RunWebMethod<T>(Func<Task<T>> poMethod)
      {
      await EnsureProxiesIsSetup();
      return await base.RunWebMethod(poMethod);

      }

    /// <summary>
    /// Builds all five proxies from one URL on the first web call. The semaphore keeps concurrent
    /// first calls from building them twice. It is held only for this check, not for the call
    /// itself, so a nested RunWebMethod (as in ChangePassword) does not deadlock. Every call still
    /// waits on it briefly after setup.
    /// </summary>
    private async Task EnsureProxiesIsSetup()
      {
      await moProxySetupSemaphore.WaitAsync();
      try
        {
      if (!mbIsProxiesSetup)
        {
        String ltWebServiceUrl = await moWebServiceHostAddressProvider.GetWebServiceUrl();
        moCloudServiceProxy = new cCloudServiceProxy(ltWebServiceUrl);
        moAuthServiceProxy = new cAuthServiceProxy(ltWebServiceUrl);
        moAccountServiceProxy = new cAccountServiceProxy(ltWebServiceUrl);
        moSyncServiceProxy = new cSyncServiceProxy(ltWebServiceUrl);
        moFix153ServiceProxy = new cFix153ServiceProxy(ltWebServiceUrl);
        // The flag is set only after all proxies exist. If GetWebServiceUrl or a constructor
        // throws, the flag stays false and the next call retries the setup.
        mbIsProxiesSetup = true;
        }
        }
      finally
        {
        // Released in finally so a failed setup does not block every later call.
        moProxySetupSemaphore.Release(1);
        }
      }
    }
  }
