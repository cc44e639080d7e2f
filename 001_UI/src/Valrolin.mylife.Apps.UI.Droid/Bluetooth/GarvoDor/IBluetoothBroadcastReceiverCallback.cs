/*
 * Lets a class receive the Intent delivered by a Bluetooth broadcast receiver.
 */
using Android.Content;

namespace Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor
{
    public interface IBluetoothBroadcastReceiverCallback
    {
        void BluetoothBroadcastReceiverCallback(Intent intent);
    }
}
