// Stand-in mylife cloud: the Sync service (IMylifeSyncService): one patient per account, created, fetched and updated as
// the app's profile archive; the account's patient list; pump settings per patient; events per month in the app's event
// archive, merged by event id (the later edit wins) and answered with the month as it then stands; the session's list of
// what changed since the app's last sync ("<online id>_<yyyyMM>" per month, "therapy.data" and the like per profile part).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Archive;

namespace Valrolin.mylife.CloudServer
{
    public class cSyncService
    {
        private const short ACCESS_NONE = 0;
        private const short ACCESS_READ_WRITE = 2;

        private readonly cCloudState moState;

        public cSyncService(cCloudState poState)
        {
            moState = poState;
        }

        public string StartSynchronization(Guid patientId, DateTime lastSync, DateTime localTime, string authToken)
        {
            var loAccount = moState.AccountOf(authToken);
            var loPatient = loAccount.PatientId == patientId ? moState.Patient(patientId) : null;
            DateTime ldtLastSyncUTC = DateTime.SpecifyKind(lastSync.Kind == DateTimeKind.Local ? lastSync.ToUniversalTime() : lastSync, DateTimeKind.Utc);
            return new cSyncSessionDTO
            {
                ServerTime = DateTime.UtcNow,
                Access = loPatient == null ? ACCESS_NONE : ACCESS_READ_WRITE,
                FilesWithChanges = loPatient == null ? new string[0] : loPatient.Changed.Where(c => c.Value > ldtLastSyncUTC).Select(c => c.Key).ToArray(),
            }.JsonSerialize();
        }

        public byte[] SyncEvents(Guid patientId, string month, byte[] localEvents, string authToken)
        {
            var loPatient = moState.OwnPatient(patientId, authToken);
            string ltFile = moState.PatientFile(patientId, "events/" + month + ".json");
            var loEvents = moState.Load<List<cEventDTO>>(ltFile) ?? new List<cEventDTO>();
            Guid loLocalPatientId = loPatient.Patient.Id;
            List<cEventDTO> loSent;
            if (localEvents != null && new cZipArchiveEvent(localEvents).ZipEntryEvent.TryGetList(out loSent) && loSent.Count > 0)
            {
                foreach (var loEvent in loSent)
                {
                    int liKnown = loEvents.FindIndex(e => e.EventId == loEvent.EventId);
                    if (liKnown < 0)
                        loEvents.Add(loEvent);
                    else if (loEvent.LastEditTimeStamp >= loEvents[liKnown].LastEditTimeStamp)
                        loEvents[liKnown] = loEvent;
                }
                loLocalPatientId = loSent[0].PatientId;
                moState.Save(ltFile, loEvents);
                loPatient.Changed[patientId + "_" + month] = DateTime.UtcNow;
                moState.Save(moState.PatientFile(patientId, "patient.json"), loPatient);
            }
            using (var loArchive = new cZipArchiveEvent(loEvents, loLocalPatientId))
            {
                return loArchive.ToByteArray();
            }
        }

        /// <summary>Deletes the listed patients of the account and answers its patient (IsNew when the app didn't list it)
        /// and each listed one the server doesn't hold (NotExisting).</summary>
        public string SyncPatientList(ObservableCollection<Guid> patientsToDelete, ObservableCollection<Guid> patientIds, string authToken)
        {
            var loAccount = moState.AccountOf(authToken);
            foreach (var loId in patientsToDelete)
            {
                moState.OwnPatient(loId, authToken);
                moState.DeletePatient(loId);
                loAccount.PatientId = Guid.Empty;
                moState.SaveAccounts();
            }
            var loRights = patientIds.Where(id => id != loAccount.PatientId).Select(id => new cPatientRightsDTO { OnlinePatientId = id, NotExisting = true }).ToList();
            if (loAccount.PatientId != Guid.Empty)
                loRights.Add(new cPatientRightsDTO { OnlinePatientId = loAccount.PatientId, OwnerId = loAccount.UserId, EmailNewPatient = loAccount.Login, Access = ACCESS_READ_WRITE, IsNew = !patientIds.Contains(loAccount.PatientId) });
            return JsonConvert.SerializeObject(loRights);
        }

        /// <summary>Keeps the pump readouts it was sent (by id) and answers all it holds for the patient.</summary>
        public byte[] SyncPumpSettings(Guid patientId, byte[] localPumpSettings, string authToken)
        {
            var loPatient = moState.OwnPatient(patientId, authToken);
            string ltFile = moState.PatientFile(patientId, "devicereadout.json");
            var loReadouts = moState.Load<List<cDeviceUploadDTO>>(ltFile) ?? new List<cDeviceUploadDTO>();
            Guid loLocalPatientId = loPatient.Patient.Id;
            List<cDeviceUploadDTO> loSent;
            if (localPumpSettings != null && new cZipArchiveDeviceReadout(localPumpSettings).ZipEntryDeviceReadout.TryGetList(out loSent) && loSent.Count > 0)
            {
                loReadouts.RemoveAll(r => loSent.Any(s => s.Id == r.Id));
                loReadouts.AddRange(loSent);
                loLocalPatientId = loSent[0].PatientId;
                moState.Save(ltFile, loReadouts);
            }
            loReadouts.ForEach(r => r.PatientId = loLocalPatientId);
            return new cZipArchiveDeviceReadout(loReadouts, loLocalPatientId).ToByteArray();
        }

        public void SendPatient(byte[] patientFile, string authToken)
        {
            var loAccount = moState.AccountOf(authToken);
            var loPatient = moState.OwnPatient(loAccount.PatientId, authToken);
            Store(loAccount, loAccount.PatientId, loPatient, patientFile);
        }

        public byte[] GetPatient(Guid patientId, string authToken)
        {
            var loRecord = moState.OwnPatient(patientId, authToken);
            var loPatient = loRecord.Patient;
            loPatient.Devices = loRecord.Devices;
            loPatient.EventTypes = loRecord.EventTypes;
            loPatient.BoluscalcSettings = loRecord.BoluscalcSettings;
            return new cZipArchiveProfile(loPatient).ToByteArray();
        }

        /// <summary>Creates the account's patient from the profile archive (the account keeps the one it has).</summary>
        public string CreatePatientByCredentials(byte[] patientFile, string username, string password, int plattform, string version)
        {
            moState.CheckVersion(plattform, version);
            var loAccount = moState.Authenticate(username, password);
            Guid loOnlineId = loAccount.PatientId == Guid.Empty ? Guid.NewGuid() : loAccount.PatientId;
            Store(loAccount, loOnlineId, moState.Patient(loOnlineId) ?? new cPatientRecord { OwnerId = loAccount.UserId }, patientFile);
            loAccount.PatientId = loOnlineId;
            moState.SaveAccounts();
            return new cCreatePatientOutDTO { OnlinePatientId = loOnlineId, OnlineUserId = loAccount.UserId, ServerDateTimeAfterCreationUTC = DateTime.UtcNow }.JsonSerialize();
        }

        /// <summary>Takes the parts of the profile archive and notes each part that changed.</summary>
        private void Store(cAccount poAccount, Guid poOnlineId, cPatientRecord poRecord, byte[] paPatientFile)
        {
            using (var loArchive = new cZipArchiveProfile(paPatientFile))
            {
                cPatientDTO loPatient;
                List<cDeviceDTO> loDevices;
                List<cEventTypeDTO> loEventTypes;
                cBoluscalcSettingsDTO loBoluscalcSettings;
                if (!loArchive.ZipEntryPatient.TryGetObject(out loPatient))
                    throw new cSoapFault("Err_FieldCanNotBeEmpty", "the archive holds no patient");
                loPatient.OnlineId = poOnlineId;
                loPatient.OnlineUserId = poAccount.UserId;
                var loNow = DateTime.UtcNow;
                Action<string, object, object> loNote = (ptPart, poOld, poNew) =>
                {
                    if (JsonConvert.SerializeObject(poOld) != JsonConvert.SerializeObject(poNew))
                        poRecord.Changed[ptPart] = loNow;
                };
                loNote("therapy.data", poRecord.Patient, loPatient);
                poRecord.Patient = loPatient;
                loArchive.ZipEntryDevices.TryGetList(out loDevices);
                loNote("devices.data", poRecord.Devices, loDevices?.ToArray());
                poRecord.Devices = loDevices?.ToArray();
                loArchive.ZipEntryEventTypes.TryGetList(out loEventTypes);
                loNote("eventtypes.data", poRecord.EventTypes, loEventTypes?.ToArray());
                poRecord.EventTypes = loEventTypes?.ToArray();
                loArchive.ZipEntryBolusCalcSettings.TryGetObject(out loBoluscalcSettings);
                loNote("bolus.data", poRecord.BoluscalcSettings, loBoluscalcSettings);
                poRecord.BoluscalcSettings = loBoluscalcSettings;
            }
            moState.Save(moState.PatientFile(poOnlineId, "patient.json"), poRecord);
        }
    }
}
