/*
 * Builds three separate samples in memory: a device data log, the metadata for reading its Event
 * Log module, and a configuration model with its data model. DataLog and EventLogMetaData are
 * linked only by field IDs: position uses FIELD_POSITION, demand uses the bare ID 9 in both, and
 * the ten event bits sit in the FIELD_EVENT_DATA block. Each method builds new objects on every
 * call and keeps no state, so the methods may be called in any order. EventCount and SetTime are
 * the only shared values.
 */
using System;
using System.Collections.Generic;
using Dorrero.InsightII.ConfigurationManager;
using Dorrero.InsightII.DataClient;
using Dorrero.InsightII.DataClient.DataLoggers.EventLogger;
using Dorrero.InsightII.DataClient.Models;
using Dorrero.InsightII.DataClient.Models.DataLoggers.EventlogViewer;
using Dorrero.InsightII.Interfaces;
using Dorrero.InsightII.Utilities;

namespace Example
{
    /// <summary>
    /// Small samples of device data, built in code, standing in for what an actuator would send.
    /// </summary>
    public static class SampleData
    {
        /// <summary>
        /// Rows per Event Log block. The index row casts i to a single byte, so a count above 256
        /// would make the index wrap.
        /// </summary>
        public const int EventCount = 30;
        public static readonly DateTime SetTime = new DateTime(2026, 12, 1, 8, 0, 0);

        /// <summary>
        /// A data log with an Event Log module (index, time ticks, position, demand position and
        /// ten event bits per entry) and a Misc Log module of single values.
        /// </summary>
        public static DataLoggerDataProvider DataLog()
        {
            DataLoggerDataProvider log = new DataLoggerDataProvider();
            log.DeviceType = "IQ3";
            log.MachineTime = new DateTime(2026, 12, 13, 9, 30, 0);
            log.FileID = 7;
            log.DeviceTickTime = 5000;

            DataLogModule eventLog = new DataLogModule { ID = EventLogReader.EVENT_LOG_MODULE_ID };
            DataBlock index = new DataBlock { ID = DataLoggerConstants.FIELD_INDEX };
            DataBlock ticks = new DataBlock { ID = DataLoggerConstants.FIELD_TIME_STAMP };
            DataBlock position = new DataBlock { ID = DataLoggerConstants.FIELD_POSITION };
            DataBlock eventData = new DataBlock { ID = DataLoggerConstants.FIELD_EVENT_DATA };
            // 9 has no named constant. The Demand analog event in EventLogMetaData reads FieldID
            // 9, so the two must change together.
            DataBlock demand = new DataBlock { ID = 9 };
            for (int i = 0; i < EventCount; i++)
            {
                // A sine swing of 45 around 50, truncated to an int: i = 0 gives 50, i = 6 gives
                // 94 (sin 1.5 ≈ 0.997) and i = 19 gives 5. So every value fits in one byte and
                // lies inside the 0 to 100 range of the Position event.
                int pos = (int)(50 + 45 * Math.Sin(i / 4.0));
                index.RowDataList.Add(new byte[] { (byte)i });
                // The tick count i * 150 as four bytes, highest first, with the top two bytes
                // always zero. For example, i = 20 gives 3000, written as 0, 0, 0x0B, 0xB8. At 10
                // ms a tick, 150 ticks is 1.5 s between entries.
                ticks.RowDataList.Add(new byte[] { 0, 0, (byte)((i * 150) >> 8), (byte)(i * 150) });
                position.RowDataList.Add(new byte[] { (byte)pos });
                demand.RowDataList.Add(new byte[] { (byte)(i < 15 ? 100 : 0) });
                // Ten flags from 0x001 to 0x200, each following its own pattern of i or pos. For i
                // = 12, pos is 56, so the set bits are 0x001, 0x002, 0x010, 0x080 and 0x100, which
                // gives 0x193.
                int bits = ((i / 3) % 2 == 0 ? 0x001 : 0) | (i % 2 == 0 ? 0x002 : 0) | (pos > 60 ? 0x004 : 0) | (pos < 20 ? 0x008 : 0)
                    | (i >= 10 && i < 20 ? 0x010 : 0) | (i % 5 == 0 ? 0x020 : 0) | (i > 25 ? 0x040 : 0) | ((i / 4) % 2 == 1 ? 0x080 : 0)
                    | (i == 12 ? 0x100 : 0) | (i % 7 == 0 ? 0x200 : 0);
                // Two bytes, high byte first, because flags above 0x0FF need the second byte:
                // 0x193 is written as 0x01, 0x93.
                eventData.RowDataList.Add(new byte[] { (byte)(bits >> 8), (byte)bits });
            }
            // Every block gets its rows in the same loop, so the rows at one position across the
            // blocks describe one entry.
            eventLog.DataBlocks.AddRange(new DataBlock[] { index, ticks, position, eventData, demand });

            DataLogModule misc = new DataLogModule { ID = 6 };
            misc.DataBlocks.Add(new DataBlock { ID = 45, RowDataList = { System.Text.Encoding.ASCII.GetBytes("VALVE-0001") } });
            misc.DataBlocks.Add(new DataBlock { ID = 46, RowDataList = { new byte[] { 0x00, 0x01, 0xE2, 0x40 } } });
            misc.DataBlocks.Add(new DataBlock { ID = 49, RowDataList = { new byte[] { 0x01, 0x02 } } });
            misc.DataBlocks.Add(new DataBlock { ID = 59, RowDataList = { new byte[] { 0x00, 0x00, 0x30, 0x39 } } });

            log.DataLogModules.Add(eventLog);
            log.DataLogModules.Add(misc);
            return log;
        }

        /// <summary>
        /// How to read the sample's Event Log: 10 ms a tick, position and demand position as analog
        /// traces, the ten event bits as digital events.
        /// </summary>
        public static EventLogMetaData EventLogMetaData()
        {
            EventLogMetaData metaData = new EventLogMetaData { SetTime = SetTime, TimePerTick = TimeSpan.FromMilliseconds(10) };
            metaData.AnalogEventDefinitionMap[0] = new AnalogEvent { DisplayName = "Position", ID = "Position", FieldID = DataLoggerConstants.FIELD_POSITION, RangeMinValue = 0, RangeMaxValue = 100, Chart = new LineChart { MarkerSize = 5, MarkerStyle = MarkerStyle.Circle, LineWidth = 2 } };
            metaData.AnalogEventDefinitionMap[1] = new AnalogEvent { DisplayName = "Demand Pos", ID = "Demand", FieldID = 9, RangeMinValue = 0, RangeMaxValue = 120, Chart = new PointChart { MarkerSize = 6, MarkerStyle = MarkerStyle.Square } };
            string[] names = { "Open Limit", "Close Limit", "Opening", "Closing", "Motor Running", "Local Selected", "Remote Selected", "Thermostat Tripped", "Power Loss", "Torque Trip" };
            Dictionary<int, DigitalEvent> bits = new Dictionary<int, DigitalEvent>();
            for (int i = 0; i < names.Length; i++)
            {
                // BitPosition runs from 0 to 9, one for each flag that DataLog sets. The ID joins
                // the prefix and the name with no space, as in "EventOpen Limit".
                bits[i] = new DigitalEvent { DisplayName = names[i], ID = "Event" + names[i], FieldID = DataLoggerConstants.FIELD_EVENT_DATA, BitPosition = i };
            }
            // All ten bit definitions sit under the single FIELD_EVENT_DATA key, which is the same
            // block ID that DataLog writes the flags to.
            metaData.FieldID_BitIDMap[DataLoggerConstants.FIELD_EVENT_DATA] = bits;
            return metaData;
        }

        /// <summary>
        /// A configuration with a used and an unused file, a used and an unused object, and
        /// indexes that are used with a data-model name, used without one, and unused.
        /// </summary>
        public static ConfigurationModel Configuration()
        {
            ConfigDataProvider files = new ConfigDataProvider();
            ConfigFileMetaData used = new ConfigFileMetaData { ID = 1, CalID = 3 };
            ObjectMetaData limits = new ObjectMetaData { ID = 16 };
            limits.IndexCollection.Add(new IndexMetaData { ID = 1, Value = new byte[] { 0x5F } });
            limits.IndexCollection.Add(new IndexMetaData { ID = 2, Value = new byte[] { 0x0A, 0xFF } });
            // Index 3 is the unused-index case; indexes 1 and 2 are used.
            limits.IndexCollection.Add(new IndexMetaData { ID = 3, IsUnUsed = true, Value = new byte[] { 0x01 } });
            used.ObjectsCollection.Add(limits);
            ObjectMetaData spare = new ObjectMetaData { ID = 17, IsUnUsed = true };
            spare.IndexCollection.Add(new IndexMetaData { ID = 1, Value = new byte[] { 0x00, 0x10 } });
            used.ObjectsCollection.Add(spare);
            // This is an unused file whose object and index carry no unused flag of their own.
            ConfigFileMetaData unused = new ConfigFileMetaData { ID = 2, CalID = 4, IsUnUsed = true };
            ObjectMetaData alarms = new ObjectMetaData { ID = 20 };
            alarms.IndexCollection.Add(new IndexMetaData { ID = 1, Value = new byte[] { 0x7F } });
            unused.ObjectsCollection.Add(alarms);
            files.Files.Add(used);
            files.Files.Add(unused);

            // The data model names only object 16 index 1 and object 20 index 1, so object 16
            // index 2 becomes the used index without a data-model name.
            ActuatorObject limitsModel = new ActuatorObject { Id = 16 };
            limitsModel.IndexCollection.Add(new ActuatorIndex { ID = 1, Name = "Open Limit", Value = "95 %" });
            ActuatorObject alarmsModel = new ActuatorObject { Id = 20 };
            alarmsModel.IndexCollection.Add(new ActuatorIndex { ID = 1, Name = "Alarm Mask", Value = "127" });
            return new ConfigurationModel(files, new DataModel(new List<ActuatorObject> { limitsModel, alarmsModel }));
        }
    }
}
