/*
 * Wraps one patient device as a bindable list entry for a settings screen. Both constructors fill
 * the properties through their setters, so each assignment goes through SetProperty or
 * RaisePropertyChanged of cViewModelBase. The second constructor copies the id, type id, serial
 * number, name, active flag and version from a cPatientDevice entity. DeviceTypeId can only be set
 * during construction. IsGarvodor and DisplayText are recomputed from the stored fields on each
 * read and raise no change notification of their own.
 */
using System;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.UI.Converters;
using cPatientDevice = Valrolin.mylife.Apps.Services.UIService.Entities.cPatientDevice;

namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cSettingsDeviceListItem : cViewModelBase
    {
        #region declaration
        private eGarvoDorVersion meGarvoDorVersion;
        private Guid moDeviceId;
        private string mtDeviceName;
        private bool mbIsActiveDevice;
        private string mtSerialNumber;

        public cSettingsDeviceListItem(Guid poDeviceId, int piDeviceTypeId, string ptSerialNumber, string ptDeviceName,
                                       bool pbIsActiveDevice, eGarvoDorVersion peGarvoDorVersion)
        {
            DeviceId = poDeviceId;
            DeviceTypeId = piDeviceTypeId;
            DeviceName = ptDeviceName;
            Serialnumber = ptSerialNumber;
            IsActiveDevice = pbIsActiveDevice;
            GarvoDorVersion = peGarvoDorVersion;
        }
        #endregion

        /// <summary>
        /// Throws NullReferenceException when poDevice is null, because its members are read before
        /// the chained constructor runs.
        /// </summary>
        public cSettingsDeviceListItem(cPatientDevice poDevice) :
            this(poDevice.DeviceId, poDevice.DeviceTypeId, poDevice.SerialNumber, poDevice.Name, poDevice.Active, poDevice.Version)
        {
        }

        public eGarvoDorVersion GarvoDorVersion
        {
            get { return meGarvoDorVersion; }
            set 
            { 
                meGarvoDorVersion = value;
                // Raises the change notification on every assignment, whether or not the value
                // differs from the stored one.
                RaisePropertyChanged(() => GarvoDorVersion);
            }
        }

        public Guid DeviceId
        {
            get { return moDeviceId; }
            set { SetProperty (ref moDeviceId, value);  }
        }

        public string DeviceName
        {
            get { return mtDeviceName; }
            set { SetProperty (ref mtDeviceName, value);  }
        }

        public bool IsActiveDevice
        {
            get { return mbIsActiveDevice; }
            set { SetProperty (ref mbIsActiveDevice, value);  }
        }

        public string Serialnumber
        {
            get { return mtSerialNumber; }
            set { SetProperty (ref mtSerialNumber, value);  }
        }

        public string DisplayText
        {
            get 
            {
                // Example: DeviceName "Pump" and Serialnumber "123" give "Pump 123". A null part
                // concatenates as an empty string, so a null name gives " 123".
                return DeviceName + " " + Serialnumber ;
            }
        }

        public int DeviceTypeId { get; private set; }

        public bool IsGarvodor {
            get {
                // Compares the raw type id with eDeviceType.GarvoDor cast to int. GarvoDorVersion
                // plays no part in this check.
                return DeviceTypeId == (int) eDeviceType.GarvoDor;
            }
        }
    }
}
