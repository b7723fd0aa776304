using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Dorrero.InsightII.DataClient.DataLoggers.EventLogger;
using Dorrero.InsightII.DataClient.Models.DataLoggers;
using Dorrero.InsightII.DataClient.Models.DataLoggers.EventlogViewer;
using Dorrero.InsightII.Interfaces;
namespace Dorrero.InsightII.EventLogControls
{
  /// <summary>
  /// Serves the entries that an <see cref="EventLogReader"/> read, and keeps the selected entry
  /// </summary>
  internal class EventLogViewController : IEventLogViewController
  {
    private readonly EventLogReader _reader;
    private int _currentZeroBasedIndex;

    public EventLogViewController(EventLogReader reader)
    {
      _reader = reader;
    }

    public EventDataEntry GetEventEntry(int zeroBasedTickIndex)
    {
      return _reader.Entries[zeroBasedTickIndex];
    }

    /// <summary>
    /// Finds the nearest entry after (or before) lastSearchIndex whose bit of the digital event
    /// is set; null when there is none
    /// </summary>
    public EventDataEntry GetEventEntry(DigitalEvent digitalEvent, bool isSearchForNextEntry, int lastSearchIndex)
    {
      int step = isSearchForNextEntry ? 1 : -1;
      for (int i = lastSearchIndex + step; i >= 0 && i < _reader.Entries.Count; i += step)
      {
        foreach (DigitalEventBit bit in _reader.Entries[i].ToBitCollection())
        {
          if (bit.FieldID == digitalEvent.FieldID && bit.ZeroBasedBitPosition == digitalEvent.BitPosition && bit.BitStatus)
          {
            return _reader.Entries[i];
          }
        }
      }
      return null;
    }

    public ReadOnlyCollection<AnalogEvent> DefinedAnalogEvents
    {
      get { return _reader.MetaData.AnalogEventDefinitionMap.OrderBy(kvp => kvp.Key).Select(kvp => kvp.Value).ToList().AsReadOnly(); }
    }

    /// <summary>
    /// The digital events of the meta data, by field and bit
    /// </summary>
    public ReadOnlyCollection<DigitalEvent> DefinedDigitalEvents
    {
      get
      {
        return _reader.MetaData.FieldID_BitIDMap.OrderBy(field => field.Key)
          .SelectMany(field => field.Value.OrderBy(bit => bit.Key).Select(bit => bit.Value)).ToList().AsReadOnly();
      }
    }

    /// <summary>
    /// The event log defines no parameter groups
    /// </summary>
    public ReadOnlyCollection<EventParameterGroup> EventParameterGroups
    {
      get { return new List<EventParameterGroup>().AsReadOnly(); }
    }

    public IFieldDataProvider DataLoggerSource
    {
      get { return _reader.DataLoggerSource; }
    }

    public EventLogMetaData GetEventLogConstants()
    {
      return _reader.MetaData;
    }

    public int CurrentZeroBasedIndex
    {
      get { return _currentZeroBasedIndex; }
    }

    public void UpdateZeroBasedIndex(int newZeroBasedTickIndex, IEventLogView notifyingView)
    {
      bool updateToNextEntry = newZeroBasedTickIndex >= _currentZeroBasedIndex;
      _currentZeroBasedIndex = newZeroBasedTickIndex;
      if (notifyingView != null)
      {
        notifyingView.UpdateView(updateToNextEntry);
      }
    }

    public int MaxZeroBasedIndex
    {
      get { return _reader.Entries.Count - 1; }
    }

    public void Dispose()
    {
    }
  }
}
