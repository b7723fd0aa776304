using System;
using System.Collections.Generic;
using Dorrero.InsightII.Interfaces;

namespace Dorrero.InsightII.DataClient
{
    /// <summary>
    /// The data loggers downloaded from one asset.
    /// </summary>
    public class AssetDataLoggerInfo
    {
        /// <summary>
        /// The downloaded data log, or null when none is available.
        /// </summary>
        public DataLoggerDataProvider DataLoggers { get; set; }
    }

    /// <summary>
    /// A data log downloaded from a device: its header and its modules.
    /// </summary>
    public class DataLoggerDataProvider : IFieldDataProvider
    {
        public DataLoggerDataProvider()
        {
            DataLogModules = new List<DataLogModule>();
        }

        public string DeviceType { get; set; }

        /// <summary>
        /// The machine's time when the log was downloaded.
        /// </summary>
        public DateTime MachineTime { get; set; }

        public UInt32 FileID { get; set; }

        /// <summary>
        /// The device's tick count when the log was downloaded.
        /// </summary>
        public UInt32 DeviceTickTime { get; set; }

        public List<DataLogModule> DataLogModules { get; set; }
    }

    /// <summary>
    /// One log of the device (event log, movement log ...): a data block per field.
    /// </summary>
    public class DataLogModule
    {
        public DataLogModule()
        {
            DataBlocks = new List<DataBlock>();
        }

        public UInt16 ID { get; set; }

        public List<DataBlock> DataBlocks { get; set; }
    }

    /// <summary>
    /// The values of one field, one raw row (in the device's byte order) per entry.
    /// </summary>
    public class DataBlock
    {
        public DataBlock()
        {
            RowDataList = new List<byte[]>();
        }

        /// <summary>
        /// The field number.
        /// </summary>
        public UInt16 ID { get; set; }

        public List<byte[]> RowDataList { get; set; }
    }
}
