using System;
using System.Collections.Generic;
using Dorrero.InsightII.DataClient.Models.DataLoggers;
using Dorrero.InsightII.Interfaces;

namespace Dorrero.InsightII.DataClient.Models.DataLoggers.EventlogViewer
{
  /// <summary>
  /// An analog value of the event log (a field read as a number), with its range and chart.
  /// </summary>
  public class AnalogEvent
  {
    public string DisplayName { get; set; }
    public string ID { get; set; }

    /// <summary>
    /// The event log field that holds the value.
    /// </summary>
    public UInt16 FieldID { get; set; }
    public double RangeMinValue { get; set; }
    public double RangeMaxValue { get; set; }
    public ChartDefinition Chart { get; set; }
  }

  /// <summary>
  /// A digital event: one bit of an event log field.
  /// </summary>
  public class DigitalEvent
  {
    public string DisplayName { get; set; }
    public string ID { get; set; }
    public UInt16 FieldID { get; set; }
    public int BitPosition { get; set; }
  }

  /// <summary>
  /// A group of event parameters.
  /// </summary>
  public class EventParameterGroup
  {
  }

  /// <summary>
  /// One entry of the event log: its time stamp, its analog values and its digital fields.
  /// </summary>
  public class EventDataEntry
  {
    public EventDataEntry()
    {
      DigitalFields = new Dictionary<UInt16, byte[]>();
    }

    public DateTime TimeStamp { get; set; }
    public double AnalogField1 { get; set; }
    public double AnalogField2 { get; set; }
    public double AnalogField3 { get; set; }

    /// <summary>
    /// The raw value (device byte order) of each digital field, keyed by field number.
    /// </summary>
    public Dictionary<UInt16, byte[]> DigitalFields { get; private set; }

    /// <summary>
    /// Every bit of every digital field, bit 0 being the least significant.
    /// </summary>
    public List<DigitalEventBit> ToBitCollection()
    {
      List<DigitalEventBit> bits = new List<DigitalEventBit>();
      foreach (KeyValuePair<UInt16, byte[]> field in DigitalFields)
      {
        for (int i = 0; i < field.Value.Length * 8; i++)
        {
          byte b = field.Value[field.Value.Length - 1 - i / 8];
          bits.Add(new DigitalEventBit { FieldID = field.Key, ZeroBasedBitPosition = i, BitStatus = ((b >> (i % 8)) & 1) == 1 });
        }
      }
      return bits;
    }
  }

  /// <summary>
  /// What the event log holds and how to read it: the clock, the analog traces (keyed 0-2,
  /// AnalogField1-3) and the digital events by field and bit.
  /// </summary>
  public class EventLogMetaData
  {
    public EventLogMetaData()
    {
      AnalogEventDefinitionMap = new Dictionary<int, AnalogEvent>();
      FieldID_BitIDMap = new Dictionary<UInt16, Dictionary<int, DigitalEvent>>();
    }

    /// <summary>
    /// The time of tick 0.
    /// </summary>
    public DateTime SetTime { get; set; }
    public TimeSpan TimePerTick { get; set; }
    public Dictionary<int, AnalogEvent> AnalogEventDefinitionMap { get; private set; }
    public Dictionary<UInt16, Dictionary<int, DigitalEvent>> FieldID_BitIDMap { get; private set; }

    public bool IsAnalogField2Defined
    {
      get { return AnalogEventDefinitionMap.ContainsKey(1); }
    }

    public bool IsAnalogField3Defined
    {
      get { return AnalogEventDefinitionMap.ContainsKey(2); }
    }
  }
}
