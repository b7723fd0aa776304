using System;

namespace Dorrero.InsightII.DataClient.Models.DataLoggers
{
  /// <summary>
  /// One bit of a digital field of an event log entry.
  /// </summary>
  public class DigitalEventBit
  {
    public UInt16 FieldID { get; set; }
    public int ZeroBasedBitPosition { get; set; }
    public bool BitStatus { get; set; }
  }
}
