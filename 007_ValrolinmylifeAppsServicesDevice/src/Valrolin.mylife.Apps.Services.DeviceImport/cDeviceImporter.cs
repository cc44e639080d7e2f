using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Valrolin.mylife.Apps.Services.DeviceImport.Entities;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.DeviceImport.Helper;
using MvvmCross.Platform;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.Services.DeviceImport
{
    /// <summary>
    /// Abstract class for importing device data
    /// </summary>
    public abstract class cDeviceImporter : IDisposable
    {
        /// <summary>
        /// database for storing mobile app internal data
        /// </summary>
        protected iStorageService moStorageService;

        /// <summary>
        /// delegate for MyDTStartedActivityAdded eventhandler
        /// </summary>
        /// <param name="poDevice">the device for which the activity was added</param>
        public delegate void MyDTStartedActivityAdded(cDevice poDevice);

        private readonly Action<cDialogMessageEventArgs> moProcessMessageBoxRequest;
        private readonly Action<cDeviceImportUiActionEventArgs> moUserActionNeeded;

        private int miNoOfEntryToBeRead;
        private int miTotalEntryCountToBeRead;
        private CancellationTokenSource moCancellationToken;

        /// <summary>
        /// The selected patient unique id
        /// </summary>
        protected Guid moSelectedPatientId;

        /// <summary>
        /// Represents a device
        /// </summary>
        protected cDevice moDevice;

        /// <summary>
        /// service that determines whether GarvoDor is connected via USB device or not
        /// </summary>
        protected iGarvoDorConnectionStateService moGarvoDorConnectionStateService;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="poSelectedPatientId">the patient for the import</param>
        public cDeviceImporter(Guid poSelectedPatientId, iStorageService poStorageService, iGarvoDorConnectionStateService poGarvoDorConnectionStateService,
            Action<cDeviceImportUiActionEventArgs> poUserActionNeeded,
            Action<cDialogMessageEventArgs> poProcessMessageBoxRequest)
        {
            this.moSelectedPatientId = poSelectedPatientId;
            this.moUserActionNeeded = poUserActionNeeded;
            this.moProcessMessageBoxRequest = poProcessMessageBoxRequest;
            this.moGarvoDorConnectionStateService = poGarvoDorConnectionStateService;
            this.moStorageService = poStorageService;

            // The total count stays zero until InitializeProgressReport is called.
            this.miNoOfEntryToBeRead = 0;
        }

        /// <summary>
        /// Gets the current Import state
        /// </summary>
        public eDeviceReadoutStep CurrentImportState { get; protected set; }

        /// <summary>
        /// Gets the device representing the imported one
        /// </summary>
        public cDevice Device
        {
            // This is null until EnsureCurrentPatientOwnsConnectedDevice finds an owned device,
            // unless a derived class assigns moDevice.
            get { return this.moDevice; }
        }

        /// <summary>
        /// gets or sets the property if the change time dialog should be shown
        /// </summary>
        public TimeSpan? TimespanForTimeChangedEventDialog { get; protected set; }

        /// <summary>
        /// This code added to correctly implement the disposable pattern.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // This keeps the finalizer from calling CloseDeviceConnection a second time after an
            // explicit Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shows an error message box
        /// </summary>
        protected void ShowError(string ptContent)
        {
            // When no callback was supplied, the error is not shown anywhere.
            this.moProcessMessageBoxRequest?.Invoke(new cDialogMessageEventArgs
            {
                Button = eMessageBoxButton.OK,
                Caption = MylifeTranslation.UI_ErrorLabel,
                Content = ptContent,
                Image = eMessageBoxImage.Error
            });
        }

        /// <summary>
        /// Importing the data from device and updates the result dataset
        /// </summary>
        /// <returns>the task</returns>
        public async Task<eImportResult> ReadDataFromDeviceAsync(cDeviceImportData poResultDataSet,
            iDeviceImportStateNotifier poDeviceImportStateNotifier, cMobileAppDeviceImportAPI poMobileAppDeviceImportAPI)
        {
            // This stays the result if a general exception is thrown before ImportDeviceData
            // returns.
            var loResult = eImportResult.ImportNotCompleted;
            try
            {
                // DeviceVersion is copied before BeforeImport runs, so it must hold its value
                // before the readout starts.
                poResultDataSet.DeviceDataSet.DeviceVersion = this.DeviceVersion;
                // A fresh source is created for each readout. StopDeviceReadout cancels whichever
                // source was created last, so it has one to cancel only after a readout has
                // started here.
                this.moCancellationToken = new CancellationTokenSource();
                this.BeforeImport(poDeviceImportStateNotifier);
                loResult = await this.ImportDeviceData(this.moCancellationToken, poResultDataSet,
                    poDeviceImportStateNotifier, poMobileAppDeviceImportAPI);
                // This state is set whether or not the readout was cancelled.
                poDeviceImportStateNotifier.CurrentImportState = eImportState.DataHasBeenRead;

                // A cancelled readout returns here without FillMissingResultSetFields, so the
                // dataset keeps no device name, type id, serial number, upload time or patient id
                // set by this class.
                if (this.moCancellationToken.IsCancellationRequested)
                {
                    return loResult;
                }

                this.FillMissingResultSetFields(poResultDataSet);
                return loResult;
            }
            catch (cDeviceReadException loEx)
            {
                // This path does not close the connection itself; the finally block still closes
                // it unless the version maps to GarvoDor_15.
                await cLogger.LogException(this, loEx);
                return eImportResult.ImportNotCompleted;
            }
            catch (Exception ex)
            {
                // as a rule close the device connection when there is an exception with normal devices
                this.CloseDeviceConnection();
                await cLogger.LogException(this, ex);
                return loResult;
            }
            finally
            {
                // as a rule close the device connection
                if (cDeviceImportHelper.ConvertMasterSoftwareVersion(this.DeviceVersion, true) != eGarvoDorVersion.GarvoDor_15)
                {
                    // A GarvoDor_15 device keeps its connection open after a readout that ends
                    // normally or with a cDeviceReadException.
                    this.CloseDeviceConnection();
                }
            }
        }

        /// <summary>
        /// Stops the import procedure
        /// </summary>
        public void StopImportProcedure()
        {
            this.StopDeviceReadout();
        }

        /// <summary>
        /// The device import instance has to check whether the current patient
        /// is owning the connected pump device and populate moDevice.
        /// </summary>
        /// <returns>true, iff the current patient
        /// is owning the connected pump device</returns>
        protected async Task<bool> EnsureCurrentPatientOwnsConnectedDevice(string ptDeviceSerialNo)
        {
            var loRepo = new cPatientDeviceRepository(this.moStorageService);
            // A device counts as owned only if serial number, this importer's device type and the
            // selected patient all match.
            var llOwnedDevices = await loRepo.Get(loRow => loRow.SerialNumber == ptDeviceSerialNo &&
                loRow.DeviceTypeId == this.DeviceTypeId && loRow.PatientId == this.moSelectedPatientId);

            // Only the first matching row is used. If there is none, the method returns false and
            // moDevice is left unchanged.
            foreach (var poPatientDevice in llOwnedDevices)
            {
                this.moDevice = new cDevice(poPatientDevice);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Disposes the object
        /// </summary>
        /// <param name="pbSafeToFreeManagedObjects">flag for safe to free managed objects</param>
        protected void Dispose(bool pbSafeToFreeManagedObjects)
        {
            // as a rule close the device connection
            if (cDeviceImportHelper.ConvertMasterSoftwareVersion(this.DeviceVersion, true) != eGarvoDorVersion.GarvoDor_15)
            {
                // The flag is ignored, so this also runs from the finalizer, and
                // CloseDeviceConnection and DeviceVersion are then called on the finalizer thread.
                this.CloseDeviceConnection();
            }
        }

        /// <summary>
        /// Gets the last uploaded device data for provided device type
        /// </summary>
        /// <param name="poLastDeviceImportId"></param>
        /// <param name="poSelectedPatientId"></param>
        /// <returns>the entity or null</returns>
        protected async Task<Entities.cDeviceUpload> GetLastDeviceUploadAsync(Guid? poLastDeviceImportId, Guid poSelectedPatientId)
        {
            // A null id returns null without querying storage.
            if (poLastDeviceImportId != null)
            {
                var loDeviceUpload = (await new cDeviceUploadRepository(this.moStorageService)
                        .Get(loRow => loRow.PatientId == poSelectedPatientId &&
                                      loRow.Id == poLastDeviceImportId.Value))
                    .FirstOrDefault();

                // Conversion to the entity runs only when a row with that id belongs to the given
                // patient.
                return loDeviceUpload != null ? await loDeviceUpload.ToEntity(this.moStorageService) : null;
            }

            return null;
        }

        /// <summary>
        /// Initializes the progress report
        /// </summary>
        /// <param name="piTotalEntryCountToBeRead">the number of total entries to be read</param>
        protected void InitializeProgressReport(int piTotalEntryCountToBeRead)
        {
            // This sets only the total. The count of entries already read is not reset here.
            this.miTotalEntryCountToBeRead = piTotalEntryCountToBeRead;
        }

        /// <summary>
        /// Progress report when one entry has been read
        /// </summary>
        protected void OnEntryReadProgressReport()
        {
            // This counter is set to zero only in the constructor, so it keeps counting across
            // repeated readouts on the same instance.
            this.miNoOfEntryToBeRead++;
        }

        /// <summary>
        /// Stop device readout operation
        /// </summary>
        protected void StopDeviceReadout()
        {
            this.moCancellationToken.Cancel();
        }

        /// <summary>
        /// fills the missing fields in the dataset
        /// </summary>
        /// <param name="poDeviceImportData"></param>
        public void FillMissingResultSetFields(cDeviceImportData poDeviceImportData)
        {
            var loDeviceUploadEntity = poDeviceImportData.DeviceDataSet;

            var loDeviceType = this.GetDeviceType();

            loDeviceUploadEntity.DeviceName = loDeviceType.Name;
            loDeviceUploadEntity.DeviceTypeId = loDeviceType.Id;
            loDeviceUploadEntity.DeviceSerialNumber = this.DeviceSerialNumber;
            // The upload time is stored in UTC.
            loDeviceUploadEntity.UploadDateTime = DateTime.UtcNow;
            loDeviceUploadEntity.PatientId = this.moSelectedPatientId;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="cDeviceImporter" /> class.
        /// </summary>
        ~cDeviceImporter()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Gets the data processor
        /// </summary>
        public abstract cDeviceImportDataProcessor DeviceImportDataProcessor { get; }

        /// <summary>
        /// Gets the device serial number
        /// </summary>
        protected abstract string DeviceSerialNumber { get; set; }

        /// <summary>
        /// Gets the version of the device
        /// </summary>
        protected abstract string DeviceVersion { get; set; }

        /// <summary>
        /// Gets the device type id
        /// </summary>
        protected abstract int DeviceTypeId { get; }

        /// <summary>
        /// Callback before starting the device import
        /// </summary>
        protected abstract void BeforeImport(iDeviceImportStateNotifier poDeviceImportStateNotifier);

        /// <summary>
        /// Closes the device connection
        /// </summary>
        protected abstract void CloseDeviceConnection();

        /// <summary>
        /// Gets the device type
        /// </summary>
        /// <returns></returns>
        protected abstract cDeviceType GetDeviceType();

        /// <summary>
        /// Imports the data from device as entities
        /// </summary>
        /// <returns>the dataset of the import</returns>
        protected abstract Task<eImportResult> ImportDeviceData(CancellationTokenSource poCancellationTokenSource,
            cDeviceImportData poResultDataSet, iDeviceImportStateNotifier poDeviceImportStateNotifier, cMobileAppDeviceImportAPI poMobileAppDeviceImportAPI);

        /// <summary>
        /// gets the date time as set on the attached device
        /// </summary>
        /// <returns>the device date time</returns>
        protected abstract DateTime ReadDeviceDateTime();
    }
}
