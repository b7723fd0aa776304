/*
 * Builds the event log entries once, in the constructor. The module's blocks are indexed by field
 * number, and row i of each needed block goes into entry i, so all blocks are taken as row-aligned
 * with the time stamp field. Raw rows are read as big-endian unsigned numbers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Dorrero.InsightII.DataClient.Models.DataLoggers.EventlogViewer;
using Dorrero.InsightII.Utilities;

namespace Dorrero.InsightII.DataClient.DataLoggers.EventLogger
{
  /// <summary>
  /// Reads the Event Log module of a data log into entries: the time stamp from the tick field,
  /// the analog values and digital fields that the meta data names.
  /// </summary>
  public class EventLogReader
  {
    public const UInt16 EVENT_LOG_MODULE_ID = 1;

    public EventLogReader(DataLoggerDataProvider dataLog, EventLogMetaData metaData)
    {
      DataLoggerSource = dataLog;
      MetaData = metaData;
      // The log must hold a module with ID 1; Find returns null otherwise and the loop below
      // throws.
      DataLogModule module = dataLog.DataLogModules.Find(delegate(DataLogModule m) { return m.ID == EVENT_LOG_MODULE_ID; });
      Dictionary<UInt16, DataBlock> fields = new Dictionary<UInt16, DataBlock>();
      foreach (DataBlock block in module.DataBlocks)
      {
        // A repeated block ID keeps the last block.
        fields[block.ID] = block;
      }

      List<EventDataEntry> entries = new List<EventDataEntry>();
      List<byte[]> ticks = fields[DataLoggerConstants.FIELD_TIME_STAMP].RowDataList;
      for (int i = 0; i < ticks.Count; i++)
      {
        EventDataEntry entry = new EventDataEntry();
        // Example: TimePerTick 10 ms and tick bytes 01 2C (300) give SetTime plus 3 s.
        entry.TimeStamp = metaData.SetTime + TimeSpan.FromTicks(metaData.TimePerTick.Ticks * (long)ToNumber(ticks[i]));
        entry.AnalogField1 = AnalogValue(fields, 0, i);
        entry.AnalogField2 = AnalogValue(fields, 1, i);
        entry.AnalogField3 = AnalogValue(fields, 2, i);
        foreach (UInt16 fieldID in metaData.FieldID_BitIDMap.Keys)
        {
          entry.DigitalFields[fieldID] = fields[fieldID].RowDataList[i];
        }
        entries.Add(entry);
      }
      Entries = new ReadOnlyCollection<EventDataEntry>(entries);
    }

    public DataLoggerDataProvider DataLoggerSource { get; private set; }
    public EventLogMetaData MetaData { get; private set; }
    public ReadOnlyCollection<EventDataEntry> Entries { get; private set; }

    private double AnalogValue(Dictionary<UInt16, DataBlock> fields, int trace, int row)
    {
      AnalogEvent analogEvent;
      if (!MetaData.AnalogEventDefinitionMap.TryGetValue(trace, out analogEvent))
      {
        // An undefined trace reads as 0, so IsAnalogField2Defined and IsAnalogField3Defined tell a
        // missing trace from a real zero.
        return 0;
      }
      return ToNumber(fields[analogEvent.FieldID].RowDataList[row]);
    }

    /// <summary>
    /// Reads an unsigned number in the device's byte order (most significant byte first).
    /// </summary>
    private static UInt64 ToNumber(byte[] value)
    {
      UInt64 number = 0;
      foreach (byte b in value)
      {
        // Example: bytes 01 2C give 1, then 0x12C = 300. An empty array gives 0, and bytes beyond
        // eight shift the first ones out.
        number = (number << 8) | b;
      }
      return number;
    }
  }
}
