using System;
using System.Collections.Generic;

namespace Dorrero.InsightII.DataClient
{
    /// <summary>
    /// The configuration files of a device, as raw objects and indexes.
    /// </summary>
    public class ConfigDataProvider
    {
        public ConfigDataProvider()
        {
            Files = new List<ConfigFileMetaData>();
        }

        public List<ConfigFileMetaData> Files { get; set; }
    }

    /// <summary>
    /// One configuration file: its ID, calibration ID and objects.
    /// </summary>
    public class ConfigFileMetaData
    {
        public ConfigFileMetaData()
        {
            ObjectsCollection = new List<ObjectMetaData>();
        }

        public UInt16 ID { get; set; }
        public UInt16 CalID { get; set; }
        public bool IsUnUsed { get; set; }
        public List<ObjectMetaData> ObjectsCollection { get; set; }
    }

    /// <summary>
    /// One object of a configuration file and its indexes.
    /// </summary>
    public class ObjectMetaData
    {
        public ObjectMetaData()
        {
            IndexCollection = new List<IndexMetaData>();
        }

        public UInt16 ID { get; set; }
        public bool IsUnUsed { get; set; }
        public List<IndexMetaData> IndexCollection { get; set; }
    }

    /// <summary>
    /// One index of an object with its raw value.
    /// </summary>
    public class IndexMetaData
    {
        public int ID { get; set; }
        public bool IsUnUsed { get; set; }
        public byte[] Value { get; set; }
    }
}
