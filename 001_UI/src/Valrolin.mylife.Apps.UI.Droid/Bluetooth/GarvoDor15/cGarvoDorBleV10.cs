namespace Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor15
{
    /// <summary>
    /// GarvoDor 1.0/1.1 over BLE: the GATT profile of the 1.5 without the system entries (which the 1.1 importer never reads).
    /// </summary>
    internal class cGarvoDorBleV10 : cGarvoDorBleV15
    {
        /// <summary>
        /// Hides the inherited moInstance. This is a separate device object from
        /// cGarvoDorBleV15.moInstance, with its own callback and characteristics.
        /// </summary>
        public static new cGarvoDorBleV10 moInstance = new cGarvoDorBleV10();
    }
}
