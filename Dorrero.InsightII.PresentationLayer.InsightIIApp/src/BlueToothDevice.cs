/*
 * Models the Bluetooth devices the application handles: an abstract base carries a name, a
 * connection flag and BluetoothDeviceInfo, and two concrete kinds report themselves through
 * DeviceType. Actuator adds serial number, type, subtype, password and an optional last login
 * level; BST adds a numeric asset ID.
 */
using System;
using Dorrero.InsightII.Interfaces;
using Dorrero.InsightII.CommunicationManager.Bluetooth;
using Dorrero.InsightII.Utilities;
using System.Windows.Forms;
using Dorrero.InsightII.UserManagement;
using System.Resources;
using Rallara.Accent.Resources;

namespace Dorrero.InsightII.PresentationLayer.InsightIIApp
{
    enum BTDeviceType { None, Actuator, BST };

    abstract class BlueToothDevice
    {
        protected BlueToothDevice()
        {
            // Every device starts out disconnected until a caller sets IsConnected.
            IsConnected = false;
        }

        /// <summary>
        /// Lets callers tell device kinds apart by value. Neither Actuator nor BST returns None.
        /// </summary>
        public abstract BTDeviceType DeviceType { get; }

        public String Name { get; set; }
        public Boolean IsConnected { get; set; }
        public BluetoothDeviceInfo DeviceInfo { get; set; }
    }

    class Actuator : BlueToothDevice
    {
        public Actuator()
        {
        }
        public override BTDeviceType DeviceType
        {
            get { return BTDeviceType.Actuator; }
        }
        public String SerialNo { get; set; }
        public String ActuatorType { get; set; }
        public String ActuatorSubType { get; set; }
        public String Password { get; set; }
        /// <summary>
        /// Null means no login level has been recorded for this actuator.
        /// </summary>
        public LoginLevel? LastLoginLevel { get; set; }

    }

    class BST : BlueToothDevice
    {
        public BST()
        {
        }
        public override BTDeviceType DeviceType
        {
            get { return BTDeviceType.BST; }
        }
        public ushort AssetID { get; set; }
    }



}
