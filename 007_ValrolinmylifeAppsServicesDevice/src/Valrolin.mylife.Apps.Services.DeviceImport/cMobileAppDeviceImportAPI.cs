using MvvmCross.Platform;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.Services.DeviceImport.Entities;
using Valrolin.mylife.Apps.Services.DeviceImport.Exceptions;
using Valrolin.mylife.Apps.Services.DeviceImport.Helper;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.Storage.Services;

namespace Valrolin.mylife.Apps.Services.DeviceImport
{
    /// <summary>
    /// DeviceImport API to be called by the mobile app
    /// </summary>
    public class cMobileAppDeviceImportAPI : iDeviceImportAPI, iDeviceImportStateNotifier
    {
        /// <summary>
        /// used to check if an import is already in progress
        /// </summary>
        private readonly object moImportLock = new object();

        private bool mbIsImporting;
        private eImportState meCurrentImportState;
        private cDeviceImporter moDeviceImporter;
        private iGarvodorImportService moImportService;
        private iStorageService moStorageService;
        private List<aEvent> moNewEvents;
        private iTransactionService moTransactionService;
        /// <summary>gets or sets the current import state</summary>
        public eImportState CurrentImportState
        {
            get { return meCurrentImportState; }
            set
            {
                meCurrentImportState = value;
                OnImportStateChangeEvent();
            }
        }

        /// <summary>
        /// Raises the import state change event.
        /// </summary>
        private void OnImportStateChangeEvent()
        {
            ImportStateChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        private iGarvoDorConnectionStateService moPumpConnectionStateService;

        /// <summary>
        /// Event for changing import state
        /// </summary>
        public event EventHandler ImportStateChangedEvent;

        /// <summary>
        /// Event for dialog messages
        /// </summary>
        public event EventHandler<cDialogMessageEventArgs> ProcessMessageBoxRequestEvent;

        public event EventHandler<cDeviceImportUiActionEventArgs> UserActionNeededEvent;

        /// <summary>
        /// Creates a new mobile app device import API.
        /// </summary>
        /// <param name="poImportService">Reference to the API's importe service instance for displaying dialogs.</param>
        public cMobileAppDeviceImportAPI(iGarvodorImportService poImportService, iStorageService poStorageService)
        {
            moImportService = poImportService;
            moStorageService = poStorageService;
            moNewEvents = new List<aEvent>();
            moTransactionService = Mvx.Resolve<iTransactionService>();
            moPumpConnectionStateService = Mvx.Resolve<iGarvoDorConnectionStateService>();
        }

        /// <summary>Gets or sets the device import data processor</summary>
        public cDeviceImportDataProcessor DeviceImportDataProcessor { get; set; }

        /// <summary>Reads the last basal rate event of the Garvodor from the database.</summary>
        /// <param name="poDeviceImportData"></param>
        /// <returns>The last basalrate event as parsed json codec</returns>
        private async Task<cEventJSONCodec<cBasalRate>> ReadLastGarvodorBasalRateEvent(cDeviceImportData poDeviceImportData)
        {
            var llBasalRateEvent = poDeviceImportData?.LastDeviceUpload?.GarvodorSettings?.LastBasalRateEventId;
            if (llBasalRateEvent != null)
            {
                var loEventResult = await new cEventRepository(moStorageService).TryGetByIDUnique(llBasalRateEvent.Value);
                if (loEventResult.Success)
                {
                    return new cEventJSONCodec<cBasalRate>(loEventResult.Result.ToEntity());
                }
            }
            return null;
        }

        /// <summary>
        /// Checks if threre are new or changed entries in the device upload.
        /// </summary>
        /// <param name="poDeviceUpload">The currently read device upload from the pump.</param>
        /// <returns></returns>
        private async Task<bool> NewOrChangedEntriesExist(cDeviceUpload poDeviceUpload)
        {
            if(poDeviceUpload.Alarms.Any())
            {
                //there are alarms which dont exist in the db yet
                return true;
            }
            else if(poDeviceUpload.Events.Any())
            {
                //there are events which dont exist in the db yet
                var loORMEvents = poDeviceUpload.Events.Select(loE => loE.ToORM());
                return !await new cEventRepository(moStorageService).AllAlreadyExistInDB(loORMEvents);
            }
            //no events and no alarms available - nothing to save
            return false;
        }

        /// <summary>
        /// Does the actual import between pump side an app side.
        /// </summary>
        /// <param name="poSelectedPatientId">The patient identifier.</param>
        /// <returns>The import result.</returns>
        public async Task<cImportResult> ExecuteImportProcedure(Guid poSelectedPatientId)
        {
            eImportResult leImportState = eImportResult.ImportNotCompleted;
            cImportResult loImportResult = new cImportResult(leImportState);
            loImportResult.PatientId = poSelectedPatientId;

            lock (moImportLock)
            {
                if(mbIsImporting)
                {
                    leImportState = eImportResult.ImportAlreadyRunning;
                    return new cImportResult(leImportState);
                }
                mbIsImporting = true;
                CurrentImportState = eImportState.Ready;
                moDeviceImporter = null;
                moNewEvents.Clear();
            }

            await cLocks.soCloudSyncSemaphore.WaitAsync();
            try
            {
                var loCurrentDeviceDataSet = new cDeviceUpload(Guid.NewGuid());
                
                var loDeviceImportData = new cDeviceImportData
                {
                    DeviceDataSet = loCurrentDeviceDataSet
                };

                cDeviceImportDataProcessor loDataProcessor = null;
                TimeSpan? loTimeSpanForTimeChangedEventDialog = null;

                try
                {
                    moDeviceImporter = await moImportService.GetDeviceImporter(poSelectedPatientId);

                    if (moDeviceImporter == null)
                    {
                        leImportState = eImportResult.ErrorCreatingImporter;
                        return new cImportResult(leImportState);
                    }

                    CurrentImportState = eImportState.ReadingData;
                    leImportState = await moDeviceImporter
                        .ReadDataFromDeviceAsync(loDeviceImportData, this, this);

                    loDataProcessor = moDeviceImporter.DeviceImportDataProcessor;

                    //always read last GarvodorBasalRateEvent - maybe needed
                    loDeviceImportData.Device = moDeviceImporter.Device;
                    loDeviceImportData.LastGarvodorBasalRateEvent =
                        await ReadLastGarvodorBasalRateEvent(loDeviceImportData);

                    loTimeSpanForTimeChangedEventDialog = moDeviceImporter.TimespanForTimeChangedEventDialog;
                }
                finally
                {
                    lock (moImportLock)
                    {
                        //Import process is now finished, so dispose the importer, so that the device is no more "connected"
                        moDeviceImporter?.Dispose();
                    }
                }
                
                if (leImportState != eImportResult.ImportDeviceDataSuccess)
                {
                    return new cImportResult(leImportState);
                }

                if(loTimeSpanForTimeChangedEventDialog.HasValue)
                {
                    await moImportService.ShowTimeChangedEventDialog(loTimeSpanForTimeChangedEventDialog.Value);
                }

                //process the import data and save to database afterwards
                loDataProcessor.ProcessImportData(loDeviceImportData);

                moDeviceImporter.Device.LastDeviceImportId = loCurrentDeviceDataSet.Id;
                CurrentImportState = eImportState.Saving;

                //write time diff to the uploaded data set
                loImportResult.TimeDifferenceInSeconds = (long)cDeviceImportHelper.TimeDelta(loDeviceImportData.DeviceDateTimeLocalOnReadout, loDeviceImportData.PcDateTimeLocalOnReadout).TotalSeconds;
                loCurrentDeviceDataSet.TimeDeltaInSeconds = loImportResult.TimeDifferenceInSeconds;

                //check if there are new/changed entries
                bool lbNewEvents = await NewOrChangedEntriesExist(loDeviceImportData.DeviceDataSet);
                if(lbNewEvents)
                {
                    await moTransactionService.DoTransactionAsync(moStorageService.GetAsyncConnectionHealthAsync(),
                    async () =>
                    {
                        bool lbContentEquals;
                        if (IsNewDeviceUpload(loDeviceImportData, out lbContentEquals))
                        {
                            bool lbContinueImport = await ExceededTimeUserActionDialog();
                            if (!lbContinueImport)
                            {
                                throw new cTimeExceededException("lbContinueImport =" + lbContinueImport.ToString());
                            }
                            await SaveDeviceMapping(moDeviceImporter.Device, loCurrentDeviceDataSet.Id);
                            await AddDeviceUpload(loCurrentDeviceDataSet);
                            await AddBasalProgram(loCurrentDeviceDataSet);
                        }
                        else if (lbContentEquals)
                        {
                            //nothing has changed - so update only the latest import timestamp
                            await UpdateDeviceUpload(loDeviceImportData.LastDeviceUpload.Id, loCurrentDeviceDataSet);
                        }
                        await AddEventsAlarms(moDeviceImporter.Device, loCurrentDeviceDataSet);
                    });
                }
                else if(loDeviceImportData.LastDeviceUpload != null)
                {
                    //no new events - so update only the latest import timestamp for data cleanup (for older entries)
                    await UpdateDeviceUpload(loDeviceImportData.LastDeviceUpload.Id, loCurrentDeviceDataSet);
                }

                loDataProcessor.AfterImport();
                CurrentImportState = eImportState.ReadingDataFinished;
                mbIsImporting = false;
                leImportState = eImportResult.Success;

                loImportResult.ImportResult = leImportState;
                loImportResult.NewEvents = moNewEvents.ToList();

                return loImportResult;
            }
            catch (cTimeExceededException)
            {
                moPumpConnectionStateService.SetDisconnected(poSelectedPatientId);
                moPumpConnectionStateService.DoNotConnectPump = true;

                loImportResult.ImportResult = eImportResult.TimeExceeded;
                return loImportResult;
            }
            finally
            {
                cLocks.soCloudSyncSemaphore.Release();

                mbIsImporting = false;
                CurrentImportState = eImportState.ReadingDataFinished;
            }
        }

        private async Task SaveDeviceMapping(cDevice poDevice, Guid poDeviceImportId)
        {
            var loPatientDeviceRepo = new cPatientDeviceRepository(moStorageService);
            var loTryResult = await loPatientDeviceRepo.TryGetByIDUnique(poDevice.DeviceId);
            //this should always be true, because the device was already added
            if(loTryResult.Success)
            {
                loTryResult.Result.LastDeviceImportId = poDeviceImportId;
                await loPatientDeviceRepo.Update(loTryResult.Result);
            }
        }

        /// <summary>
        /// Checks whether the current device upload has to be saved as a new entry.
        /// </summary>
        /// <returns>Returns true if there is no last device upload, the last one is older than a day
        /// or its content differs from the current one.</returns>
        private bool IsNewDeviceUpload(cDeviceImportData poImportData, out bool lbContentEquals)
        {
            var loLastDeviceUpload = poImportData?.LastDeviceUpload;
            var loDeviceDataSet = poImportData.DeviceDataSet;
            if(loLastDeviceUpload == null || loLastDeviceUpload.UploadDateTime.AddDays(1) < DateTime.UtcNow)
            {
                //no entry or last entry was "too old" - so it is new
                lbContentEquals = false;
                return true;
            }
            lbContentEquals = loDeviceDataSet.ContentEquals(loLastDeviceUpload);
            return !lbContentEquals;
        }

        /// <summary>
        /// Saves all basal programs of the device upload in the db.
        /// </summary>
        /// <param name="poCurrentDeviceDataSet"></param>
        /// <returns></returns>
        private async Task AddBasalProgram(cDeviceUpload poCurrentDeviceDataSet)
        {
            var loBasalProgramRepo = new cBasalProgramRepository(moStorageService);
            foreach (var loBasalProgram in poCurrentDeviceDataSet.BasalPrograms)
            {
                await loBasalProgramRepo.AddBasalProgram(loBasalProgram.ToORM(poCurrentDeviceDataSet.Id));
            }
        }

        /// <summary>
        /// Saves the events and alarms of the device upload in the db.
        /// </summary>
        /// <param name="poCurrentDeviceDataSet"></param>
        /// <returns></returns>
        private async Task AddEventsAlarms(cDevice poDevice, cDeviceUpload poCurrentDeviceDataSet)
        {
            var loEventRepo = new cEventRepository(moStorageService);
            var larrRunningEvents = poCurrentDeviceDataSet.Events.Where(loEvent => loEvent.IsRunning)
                .Select(loEvent => loEvent.ToORM());
            await loEventRepo.DeleteRunningEvents(poCurrentDeviceDataSet.PatientId, larrRunningEvents);
            var loBSMatcher = new cBolusSuggestionMatcher(moStorageService, poCurrentDeviceDataSet.PatientId);
            try
            {
                foreach (var loEvent in poCurrentDeviceDataSet.Events)
                {
                    //first of all try to match with existing suggestion
                    var loBolusEvent = await loBSMatcher.TryMatchBolusEvent(loEvent);
                    aEvent loEventToClient;
                    if (loBolusEvent)
                    {
                        //bolus suggestion found
                        loEventToClient = loBolusEvent.Result;
                    }
                    else
                    {
                        loEventToClient = loEvent;
                    }
                    //save event to client
                    moNewEvents.Add(loEventToClient);
                    await loEventRepo.Insert(loEventToClient.ToORM(), true, true);
                }
            }
            finally
            {
                //clean up bolus suggestions
                await loBSMatcher.CleanUpSuggestions();
            }

            foreach (var loAlarm in poCurrentDeviceDataSet.Alarms)
            {
                //save alarm to client
                moNewEvents.Add(loAlarm);
                await loEventRepo.Insert(loAlarm.ToORM(), true, true);
            }
        }

        /// <summary>
        /// Saves the device upload in the db.
        /// </summary>
        /// <param name="poCurrentDeviceDataSet"></param>
        /// <returns></returns>
        private async Task AddDeviceUpload(cDeviceUpload poCurrentDeviceDataSet)
        {
            var lcGarvodorSettings = poCurrentDeviceDataSet.GarvodorSettings;

            string lcDeviceSettingsJSON = lcGarvodorSettings.ToJSON();

            var loUploadDataDBEntry = new Storage.ORM.cDeviceUpload
            {
                Id = poCurrentDeviceDataSet.Id,
                PatientId = poCurrentDeviceDataSet.PatientId,
                DeviceName = poCurrentDeviceDataSet.DeviceName,
                DeviceTypeId = poCurrentDeviceDataSet.DeviceTypeId,
                DeviceSerialNumber = poCurrentDeviceDataSet.DeviceSerialNumber,
                Version = poCurrentDeviceDataSet.DeviceVersion,
                ActiveBasalProgramName = poCurrentDeviceDataSet.ActiveBasalProgramName,
                UploadDateTime = poCurrentDeviceDataSet.UploadDateTime,
                DeviceSettings = lcDeviceSettingsJSON,
                TimeDeltaInSeconds = poCurrentDeviceDataSet.TimeDeltaInSeconds,
            };

            await new cDeviceUploadRepository(moStorageService)
                .Insert(loUploadDataDBEntry);
        }

        /// <summary>
        /// Updates the the DeviceUploadData with new timestamp and ev. new settings.
        /// This should be called when "nothing has changed" in the pump.
        /// </summary>
        /// <param name="poUploadId"></param>
        /// <param name="poCurrentDeviceDataSet"></param>
        /// <returns></returns>
        private async Task UpdateDeviceUpload(Guid poUploadId, cDeviceUpload poCurrentDeviceDataSet)
        {
            var loValrolinSettings = poCurrentDeviceDataSet?.GarvodorSettings;
            var loDeviceUploadRepo = new cDeviceUploadRepository(moStorageService);
            var loLastDeviceUpload = await loDeviceUploadRepo.GetByID(poUploadId);
            if(loValrolinSettings?.LastBasalRateEventId != null)
            {
                //write new settings to device upload entry
                loLastDeviceUpload.DeviceSettings = loValrolinSettings.ToJSON();
            }
            loLastDeviceUpload.UploadDateTime = poCurrentDeviceDataSet.UploadDateTime;
            //write change in db
            await loDeviceUploadRepo.Update(loLastDeviceUpload);
        }

        private static string GarvodorSettingsToJSON(cGarvodorSettings poGarvodorSettings)
        {
            return poGarvodorSettings.ToJSON();
        }

        /// <summary>
        /// Stops the import progress.
        /// </summary>
        public void StopImportProcedure()
        {
            lock (moImportLock)
            {
                moDeviceImporter?.StopImportProcedure();
            }
        }

        /// <summary>
        /// Popup user action dialog
        /// </summary>
        /// <returns>Task if user wants to import data</returns>
        public async Task<bool> ExceededTimeUserActionDialog()
        {
            bool lbContinueImport = true;

            if (moPumpConnectionStateService.GetConnectionState().Item1 == eConnectionState.ConnectedMoreThan24h)
            {
                await moImportService.ShowWarningTimeDialog();
                return false;
            }
            else if (moPumpConnectionStateService.GetConnectionState().Item1 == eConnectionState.ConnectedBetween5MinAnd24h)
            {
                var gbContinueImport = await moImportService.ExceededTimeUserActionDialog();                
                lbContinueImport = gbContinueImport;
                cDeviceImportHelper.mbUserActionExceededTime = lbContinueImport;
            }

            return lbContinueImport;
        }
    }
}
