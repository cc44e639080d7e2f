/*
 * Lists a patient's pump devices, filtered to one device type, and lets the user open one or add a
 * new pump over Bluetooth. InitializeAsync picks the patient (the setup patient in setup mode,
 * otherwise the last selected one) and builds Devices. DeviceSelected copies Devices into the
 * shared holder service before navigating to the detail view. AddGarvodor runs DiscoveryGarvoDor
 * between opening and closing a searching dialog. That flow enables Bluetooth, discovers pumps,
 * lets the user pick one, reads its version, inserts it and updates the active flags in both the
 * holder service and Devices.
 */
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.ObjectModel;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using System.Linq;
using Valrolin.mylife.Apps.UI.Core.Models;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using Valrolin.mylife.Apps.UI.Core.Services;
using Valrolin.mylife.Apps.Services.UIService;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cSettingsDeviceManagementViewModel : cSetupViewModelBase
    {
        #region Fields

        /// <summary>
        /// Receives the device list in DeviceSelected before navigation; AddGarvodor clears the
        /// active flag on its items.
        /// </summary>
        private iDeviceListHolderService moDeviceListHolderService;
        private iUIDialogService moDialogService;
        private iUIPatientService moUIPatientService;
        private iGarvodorImportService moGarvodorImportService;
        private ObservableCollection<cSettingsDeviceListItem> mcolDevices;
        private MvxCommand<cSettingsDeviceListItem> moDeviceSelectedCommand;
        private MvxCommand moToolbarConfirmCommand;
        #endregion

        #region CTor

        /// <summary>
        /// The import service may be null, in which case DiscoveryGarvoDor skips the whole
        /// Bluetooth flow.
        /// </summary>
        public cSettingsDeviceManagementViewModel(iUIDialogService poDialogService, iDeviceListHolderService poDeviceListHolderService, iUIPatientService poUIPatientService, iGarvodorImportService poGarvodorImportService) 
        {
            this.moDialogService = poDialogService;
            this.moDeviceListHolderService = poDeviceListHolderService;
            this.moUIPatientService = poUIPatientService;
            this.moGarvodorImportService = poGarvodorImportService;
        }
        #endregion


        #region Properties

        /// <summary>
        /// Gets the toolbar title.
        /// </summary>
        /// <value>The toolbar title.</value>
        public string ToolbarTitle
        {
            // Read on every get, so the title follows the current translation resource.
            get { return MylifeTranslation.UI_DeviceManagement; }
        }

        /// <summary>
        /// Devices to show in the list.
        /// </summary>
        public ObservableCollection<cSettingsDeviceListItem> Devices
        {
            get { return this.mcolDevices; }
            // SetProperty raises change notification only when a new collection is assigned, not
            // when items are added.
            set { this.SetProperty(ref this.mcolDevices, value); }
        }

        /// <summary>
        /// Gets the device selected command.
        /// </summary>
        public MvxCommand<cSettingsDeviceListItem> DeviceSelectedCommand
			{ get { return this.moDeviceSelectedCommand = this.moDeviceSelectedCommand ?? new MvxCommand<cSettingsDeviceListItem>(this.DeviceSelected); } }

        /// <summary>
        /// Gets the toolbar confirm command.
        /// </summary>
        public MvxCommand ToolbarConfirmCommand
				{ get { return this.moToolbarConfirmCommand = this.moToolbarConfirmCommand ?? new MvxCommand(this.ConfirmClick); } }
        #endregion

        #region eventhandler
        /// <summary>
        /// Initializes the view model and loads the pump devices of the patient.
        /// </summary>
        /// <returns>The async.</returns>
        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            // Check if the setup wizard is in process. If It is, load the devices of the selected patient
            // otherwise with the PatientId of the currently active patient.
            Guid loPatientId;
            // The setup wizard works on a patient that need not be the active one, so the patient
            // id depends on the mode.
            if (this.IsSetupMode)
            {
                loPatientId = this.moSetupPatientId;
            }
            else
            {
                loPatientId = this.Settings.LastSelectedPatient;
            }

            // Fill our device list
            var loDevices = await this.moUIPatientService.GetDevices(loPatientId);
            
            // Only devices whose DeviceTypeId matches the Garvodor constant are shown. The field
            // is set directly, bypassing SetProperty, so the following RaiseAllPropertiesChanged
            // is what tells bindings about the new list.
            this.mcolDevices = new ObservableCollection<cSettingsDeviceListItem>(loDevices.Where(loDevice => loDevice.DeviceTypeId == cCommon.DEVICE_TYPE_ID_GARVODOR)
                .Select(loDevice => new cSettingsDeviceListItem(loDevice)));
            this.RaiseAllPropertiesChanged();
        }
        #endregion

        #region Method
        private void ConfirmClick()
        {
        }

        private void DeviceSelected(cSettingsDeviceListItem poSelectedDevice)
        {
            // Cleared first so the holder gets only the current items and no entries from an
            // earlier selection.
            this.moDeviceListHolderService.Clear();
            // ToList hands over a new list holding the same item references, not the
            // ObservableCollection itself.
            this.moDeviceListHolderService.AddRange(this.mcolDevices.ToList());

            if (!this.IsSetupMode)
            {
                // Outside setup only the serial number is passed; in setup the app profile id,
                // patient id, serial number and an empty string are passed so the detail view can
                // continue the wizard.
                this.ShowViewModel<cSettingsDeviceDetailViewModel>(new cSetupNavigationParameter(poSelectedDevice.Serialnumber));
            }
            else
            {
                this.ShowViewModel<cSettingsDeviceDetailViewModel>(new cSetupNavigationParameter(this.moSetupAppProfileId.ToString(), this.moSetupPatientId.ToString(), poSelectedDevice.Serialnumber, ""));
            }
        }
        #endregion

        #region AddGarvodor
        /// <summary>
        /// Gets the cancel click command.
        /// </summary>
        public MvxCommand ToolbarBackCommand
		    { get { return this.moToolbarBackCommand = this.moToolbarBackCommand ?? new MvxCommand(this.CancelClick); } }

        /// <summary>
        /// Cancel click handler.
        /// </summary>
        private void CancelClick()
        {
            // Closes this view model through the MvvmCross navigation of the base class.
            this.Close(this);
        }

        /// <summary>
        /// Gets the add garvodor command.
        /// </summary>
        public MvxAsyncCommand AddGarvodorCommand
            { get { return this.moAddGarvodorCommand = this.moAddGarvodorCommand ?? new MvxAsyncCommand(this.CheckMvxCommand(this.AddGarvodor)); } }

        /// <summary>
        /// Search for a ypsopumb and add it to the database .
        /// </summary>
        private async Task AddGarvodor()
        {
            // The exception is held rather than allowed to propagate, so the searching dialog is
            // closed before it is rethrown.
            Exception evException = null;

            try
            {
                await DiscoveryGarvoDor();
            }
            catch (Exception ex)
            {
                evException = ex;
            }

            // Runs on success, on early return and on failure, closing the dialog
            // DiscoveryGarvoDor opened or reopened.
            await this.moDialogService.SearchingForGarvodorClose();

            if (evException != null)
            {
                // Rethrows the original exception and keeps its original stack trace.
                ExceptionDispatchInfo.Capture(evException).Throw();
            }
        }

        /// <summary>
        /// Search for a ypsopumb and add it to the database .
        /// </summary>
        private async Task DiscoveryGarvoDor()
        {
            // A second tap while a discovery is in progress returns at once without starting
            // another search.
            if (mbAddGarvodorRunning)
            {
                return;
            }

            try
            {
                await this.moDialogService.SearchingForGarvodor();
                // Set inside the try so the finally block resets it on every exit path.
                this.mbAddGarvodorRunning = true;

                Guid ltPatientId;
                if (this.IsSetupMode)
                {
                    ltPatientId = this.moSetupPatientId;
                }
                else
                {
                    ltPatientId = this.Settings.LastSelectedPatient;
                }

                // With no import service only the searching dialog is shown, and AddGarvodor then
                // closes it.
                if (this.moGarvodorImportService != null)
                {
                    // enable BT Adapter
                    var loEnableResult = await this.moGarvodorImportService.EnableBluetooth();
                    // Any result other than Success ends the attempt with no message.
                    if (loEnableResult == eEnableBluetoothResult.Success)
                    {
                        // Discover available pumps
                        var loFoundDevices = await this.moGarvodorImportService.DiscoverDevices(this.Settings.LastSelectedPatient);

                        // A null or empty result leads to the retry dialog below.
                        if (loFoundDevices != null && loFoundDevices.Count() > 0)
                        {
                            string ltSelectedSerialNumber = null;

                            // The searching dialog is hidden while the user chooses from the list,
                            // then reopened so the final close in AddGarvodor has a dialog to
                            // close.
                            await this.moDialogService.SearchingForGarvodorClose();
                            ltSelectedSerialNumber = await this.moDialogService.DevicesBLEListAsync(loFoundDevices);
                            await this.moDialogService.SearchingForGarvodor();

                            // A null serial number means no device was chosen, and the flow ends.
                            if (ltSelectedSerialNumber != null)
                            {
                                // Request the current connected pump
                                string ltSoftwareVersion = await this.moGarvodorImportService.GetGarvoDorVersion(ltSelectedSerialNumber, ltPatientId);
                                // A null version ends the attempt before the database is checked
                                // or changed.
                                if (ltSoftwareVersion != null)
                                {
                                    // Check whether the serial number already exists in the database
                                    bool lbDeviceAlreadyExists = await this.moGarvodorImportService.CheckPatientsForPump(ltSelectedSerialNumber, ltPatientId);

                                    // Device is already connectet to a patient
                                    if (!lbDeviceAlreadyExists)
                                    {
                                        // A false result ends the attempt here without inserting
                                        // anything.
                                        this.mbAddGarvodorRunning = false;
                                        return;
                                    }

                                    // Assign the device to the patient
                                    var loAddedDevice = await this.moUIPatientService.InsertGarvodorDevice(ltPatientId, ltSelectedSerialNumber, ltSoftwareVersion);

                                    // No automatic switch of pumps, should be set manually by the user in the device list
                                    if (loAddedDevice != null)
                                    {
                                        // Clears the active flag on every item in the holder
                                        // service that has it set.
                                        foreach (var lodevice in this.moDeviceListHolderService.All().Where(loItem => loItem.IsActiveDevice == true))
                                        {
                                            lodevice.IsActiveDevice = false;
                                        }
                                        var loNewItem = new cSettingsDeviceListItem(loAddedDevice);
                                        // Only the first active item in Devices is cleared, and
                                        // the new item is then appended.
                                        var loLastActivePump = this.Devices.Where(x => x.IsActiveDevice == true).FirstOrDefault();
                                        if (loLastActivePump != null)
                                        {
                                            loLastActivePump.IsActiveDevice = false;
                                        }
                                        this.Devices.Add(loNewItem);
                                    }
                                    else
                                    {
                                        // When no device comes back, every item is made inactive
                                        // and the item with the chosen serial is marked active.
                                        foreach (var lodevice in this.Devices)
                                        {
                                            lodevice.IsActiveDevice = false;
                                        }
                                        // ElementAt(0) needs an item with this serial number to be
                                        // in Devices already; with no match it throws, and
                                        // AddGarvodor rethrows that after closing the dialog.
                                        this.Devices.Where(x => x.Serialnumber == ltSelectedSerialNumber).ElementAt(0).IsActiveDevice = true;
                                    }
                                    // Notifies bindings of all properties after the flag changes
                                    // and any addition to Devices.
                                    this.RaiseAllPropertiesChanged();
                                }
                            }
                        }
                        else
                        {
                            // A true result from the dialog, given Retry and Cancel buttons,
                            // starts another search; otherwise the attempt ends.
                            var ltTryAgain = await moDialogService.MessageDialogAsync(new cMessageDialogModel(MylifeTranslation.Msg_GarvoDor_Not_Found, MessageDialogIcon.Warning, MylifeTranslation.UI_Retry, MessageButtonColor.Grey, MylifeTranslation.UI_Cancel, MessageButtonColor.Grey));
                            if (ltTryAgain)
                            {
                                // The flag must be cleared before the nested call, or its re-entry
                                // guard would return at once. The dialog is closed because the
                                // nested call opens it again.
                                this.mbAddGarvodorRunning = false;
                                await this.moDialogService.SearchingForGarvodorClose();
                                // Each retry adds one more nested call; when it returns, the outer
                                // finally clears the flag again.
                                await this.DiscoveryGarvoDor();
                            }
                        }

                    }
                }
            }
            finally
            {
                // Resets the guard however the method exits, including through exceptions.
                this.mbAddGarvodorRunning = false;
            }
        }
        #endregion
        #region Fields
        private MvxCommand moToolbarBackCommand;
        private MvxAsyncCommand moAddGarvodorCommand;
        /// <summary>
        /// Re-entry guard for DiscoveryGarvoDor; true only while a search is running.
        /// </summary>
        private Boolean mbAddGarvodorRunning;
        #endregion
    }
}
/// <summary>
/// Eof
/// </summary>
