namespace Dorrero.InsightII.CommunicationManager.Bluetooth
{
    /// <summary>
    /// A device found over Bluetooth.
    /// </summary>
    public class BluetoothDeviceInfo
    {
    }
}
