/*
 * Plain description of a selectable meter or device type, with its manufacturer, name, driver
 * program, port hints, type and capability fields.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.Models
{
    public class cDeviceImportDorbetiaDevice
    {
        /// <summary>
        /// Explicit values fix the integer each member converts to, so changing them alters the
        /// result of any int conversion.
        /// </summary>
        public enum eSDMeterType : int
        {
            BloodGlucoseMeter = 0,
            BloodPressureMeter = 1,
            InsulinPump = 2,
            Software = 3,
            BloodGlucosePlusBloodPressureMeter = 4,
            Pedometer = 5,
            WeightScale = 6,
        }
        public enum eSDConnectionType : int
        {
            ComPort = 0,
            USBPort = 1,
            FileImport = 2,
            Bluetooth = 3,
            Infrared = 4,
            USB2Serial = 5,
            NFC = 6,
            Other = 99,
        }

        /// <summary>
        /// Computed on every read from Manufacturer and MeterName joined by a space, so it follows
        /// later changes to those fields.
        /// </summary>
        public string DisplayName { get { return Manufacturer + " " + MeterName; } }
        public int GUID;
        public string Manufacturer = "";
        public string MeterName = "";
        public int MeterIndex;
        public string DriverExeName = "";
        public string DriverExeVersion = "";
        public string ComPortPreselectionName = "";
        public string MeterDisplayCom = "";
        public eSDMeterType MeterType;
        public eSDConnectionType ConnectionType;
        public bool USB2SerialAdapterAllowed;
        public bool HasDiary;
        public bool PlasmaCalibration;
        public int SizeOfMemory;
        public int LowValue;
        public int HighValue;
        public float BloodSampleSize;
        public int TimeForMeasuring;
        public bool WithoutStripCoding;
        public bool Talking;
        public bool HasMoreSettings;
    }
}
