/*
 * Forwards each broadcast intent it receives to the callback object given at construction, leaving
 * all handling of the intent to that callback.
 */
using Android.Bluetooth;
using Android.Content;
using Android.OS;

namespace Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor
{
    public class cBluetoothBroadcastReceiver : BroadcastReceiver
    {
        private IBluetoothBroadcastReceiverCallback bluetoothBroadcastReceiverCallback;

        public cBluetoothBroadcastReceiver(IBluetoothBroadcastReceiverCallback bluetoothBroadcastReceiverCallback)
        {
            this.bluetoothBroadcastReceiverCallback = bluetoothBroadcastReceiverCallback;
        }

        /// <summary>
        /// Only the intent reaches the callback; the context argument is not passed on.
        /// </summary>
        public override void OnReceive(Context context, Intent intent)
        {
            bluetoothBroadcastReceiverCallback.BluetoothBroadcastReceiverCallback(intent);
        }
    }
}
