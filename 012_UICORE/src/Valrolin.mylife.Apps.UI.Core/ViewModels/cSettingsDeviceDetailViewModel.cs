/*
 * Backs a settings screen for one device from the shared device list, where the user can make it
 * the active device or delete it. Init looks the device up in the list holder service by the
 * navigation parameter's OtherInformation key, and InitializeAsync then raises change
 * notifications for all properties so bindings pick up the loaded device. Both actions save the
 * change through the patient service, copy it into the list holder service so other screens see
 * it, and close the screen. Activation may first ask the pump for an unknown version, and it sets
 * ForceConnectPump on the connection-state service so the pump is connected.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
	public class cSettingsDeviceDetailViewModel : cSetupViewModelBase
	{
		private readonly iDeviceListHolderService moDeviceListHolderService;
		private readonly iUIDialogService moDialogService;
		private readonly iUIPatientService moUIPatientService;
		private readonly iGarvoDorConnectionStateService moGarvoDorConnectionStateService;
		private readonly iGarvodorImportService moGarvodorImportService;
		private readonly iDeviceInformationService mDeviceInformationService;

		public cSettingsDeviceDetailViewModel(
			iUIDialogService poDialogService,
			iDeviceListHolderService poDeviceListHolderService,
			iUIPatientService poUIPatientService,
			iGarvoDorConnectionStateService poGarvoDorConnectionStateService,
			iGarvodorImportService poGarvodorImportService,
			iDeviceInformationService pDeviceInformationService)
		{
			moDialogService = poDialogService;
			moDeviceListHolderService = poDeviceListHolderService;
			moUIPatientService = poUIPatientService;
			moGarvoDorConnectionStateService = poGarvoDorConnectionStateService;
			moGarvodorImportService = poGarvodorImportService;
			mDeviceInformationService = pDeviceInformationService;
		}

		public string ToolbarTitle => "";

		private cSettingsDeviceListItem moDevice;
		public cSettingsDeviceListItem Device
		{
			get { return moDevice; }
			set
			{
				SetProperty(ref moDevice, value);
			}
		}

		private MvxAsyncCommand moDeleteDeviceCommand;
		/// <summary>
		/// Created on first access and reused; CheckMvxCommand from the base class wraps the
		/// handler.
		/// </summary>
		public MvxAsyncCommand DeleteDeviceCommand => moDeleteDeviceCommand ?? (moDeleteDeviceCommand = new MvxAsyncCommand(CheckMvxCommand(DeleteDevice)));

		private MvxAsyncCommand moMakeAktiveDeviceCommand;
		public MvxAsyncCommand MakeAktiveDeviceCommand => moMakeAktiveDeviceCommand ?? (moMakeAktiveDeviceCommand = new MvxAsyncCommand(CheckMvxCommand(MakeActiveDevice)));

        /// <summary>
        /// Device is read right after the lookup, so OtherInformation must match an item the list
        /// holder service holds.
        /// </summary>
        public void Init(cSetupNavigationParameter poParameter)
        {
            base.Init(poParameter);
            Device = moDeviceListHolderService.Get(poParameter.OtherInformation);
            // Copied once here; later changes to Device do not update IsGarvoDor.
            IsGarvoDor = Device.IsGarvodor;
        }

        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();
            RaiseAllPropertiesChanged();
        }

        private bool mbIsGarvoDor;
        public bool IsGarvoDor
        {
            get { return mbIsGarvoDor; }
            set
            {
                mbIsGarvoDor = value;
                RaisePropertyChanged(() => IsGarvoDor);
            }
        }

        /// <summary>
        /// Acts only for Garvodor devices; for others the command does nothing and the screen stays
        /// open. An already active device just closes the screen.
        /// </summary>
        private async Task MakeActiveDevice()
		{
            if (IsGarvoDor)
            {
                // In setup mode the ids come from the base class setup fields instead of the saved
                // settings.
                var lPatientId = IsSetupMode ? moSetupPatientId : Settings.LastSelectedPatient;
                var lAppProfileId = IsSetupMode ? moSetupAppProfileId : Settings.LastSelectedAppProfile;

                if (!Device.IsActiveDevice)
                {
                    var lbIsVersionUnknown = Device.IsGarvodor && Device.GarvoDorVersion == eGarvoDorVersion.Unknown;

                    // The current pump connection is dropped before any version query or switch.
                    moGarvodorImportService.DisconectPump(lPatientId, false);

                    if (lbIsVersionUnknown)
                    {
                        var lsSerialNumber = Device.Serialnumber;
                        await moDialogService.SearchingForGarvodor();
                        string lsVersion = null;
                        // A failed lookup is swallowed and leaves lsVersion null, which skips both
                        // the version update and the early close below.
                        try
                        {
                            var vtmp = await moGarvodorImportService.GetGarvoDorVersion(lsSerialNumber, lPatientId);
                            lsVersion = vtmp;
                        }
                        catch (Exception)
                        {
                            // not found
                        }
                        // The version is stored only when one was found and the device still
                        // reports Unknown.
                        if (lsVersion != null && Device.GarvoDorVersion == eGarvoDorVersion.Unknown)
                        {
                            await moUIPatientService.UpdateSoftwareVersion(
                                lPatientId,
                                lsSerialNumber,
                                lsVersion);
                        }

                        await moDialogService.SearchingForGarvodorClose();

                        // Connected within five minutes with a found version: the screen closes
                        // and the pump is forced to connect without calling SetActiveDevice, so no
                        // active flag changes here.
                        if (moGarvoDorConnectionStateService.GetConnectionState().Item1 ==
                            eConnectionState.ConnectedLessThan5Min && lsVersion != null)
                        {
                            Close(this);
                            moGarvoDorConnectionStateService.ForceConnectPump = true;
                            return;
                        }
                    }

                    // The same shortcut applies to V2 pumps on the connected-device platform.
                    if (mDeviceInformationService.getAppPlattform() == (int)ePlattform.ePlattformConnectedDevice
                        && Device.GarvoDorVersion == eGarvoDorVersion.GarvoDorV2)
                    {
                        Close(this);
                        moGarvoDorConnectionStateService.ForceConnectPump = true;
                        return;
                    }

                    await moUIPatientService.SetActiveDevice(lPatientId, Device.DeviceId);
                    moGarvoDorConnectionStateService.ForceConnectPump = true;
                    // Every previously active item is cleared so that only this device stays
                    // marked active; ToList takes the set before any flag changes.
                    foreach (var lDevice in moDeviceListHolderService.All().Where(x => x.IsActiveDevice).ToList())
                    {
                        lDevice.IsActiveDevice = false;
                        moDeviceListHolderService.Change(lDevice);
                    }

                    Device.IsActiveDevice = true;
                    RaiseAllPropertiesChanged();
                    moDialogService.ToastNotification(MylifeTranslation.UI_DeviceIsNowActiveDevice);
                    Close(this);
                    // The list holder gets the updated device after Close, so the list reflects
                    // the new active flag.
                    moDeviceListHolderService.Change(Device);
                }
                else
                {
                    Close(this);
                }
            }
        }

		private async Task DeleteDevice()
		{
			// The first confirmation applies to every device; a second one is asked only for the
			// active device. Declining either leaves everything unchanged.
			var lbAsk = await moDialogService.DeleteDeviceAsync(MylifeTranslation.UI_DeleteDeviceConfirmation);
			if (lbAsk)
			{
				var lbAskActiveDevice = Device.IsActiveDevice
					? await moDialogService.DeleteDeviceAsync(MylifeTranslation.UI_DeleteActiveDevice)
					: true;

				if (lbAskActiveDevice)
				{
					// An active V2 pump is disconnected first, using the last selected patient
					// even in setup mode.
					if (Device.IsActiveDevice && Device.GarvoDorVersion == eGarvoDorVersion.GarvoDorV2)
					{
						moGarvodorImportService.DisconectPump(Settings.LastSelectedPatient, false);
					}

					var lDeviceId = Device.DeviceId;
					// The stored device is deleted before it is removed from the shared list.
					await moUIPatientService.DeleteDevice(lDeviceId);
					moDeviceListHolderService.Remove(lDeviceId);
					moDialogService.ToastNotification(MylifeTranslation.UI_PumpHasBeenDeleted);
					Close(this);
				}
			}
		}

		private MvxCommand moToolbarCancelCommand;
		/// <summary>
		/// Closes the screen without saving anything.
		/// </summary>
		public MvxCommand ToolbarCancelCommand => moToolbarCancelCommand ?? (moToolbarCancelCommand = new MvxCommand(CancelClick));

		private void CancelClick()
		{
			Close(this);
		}
	}
}
