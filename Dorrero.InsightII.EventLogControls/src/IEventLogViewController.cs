using Dorrero.InsightII.DataClient.DataLoggers.EventLogger;
using Dorrero.InsightII.DataClient.Models.DataLoggers.EventlogViewer;
using Dorrero.InsightII.Interfaces;
using System.Collections.ObjectModel;
using System;
namespace Dorrero.InsightII.EventLogControls
{
  /// <summary>
  /// Provides an interface to allow data post-processing from <see cref="EventLogReader"/>
  /// </summary>
  internal interface IEventLogViewController: IDisposable
  {
    /// <summary>
    /// Get a (post-processed) event entry for a given 0-based tick index
    /// </summary>
    /// <param name="zeroBasedTickIndex">0-based tick index</param>
    /// <returns><see cref="EventDataEntry"/></returns>
    EventDataEntry GetEventEntry(int zeroBasedTickIndex);

    /// <summary>
    /// Get a (post-processed) event entry by comparing each digital events property set against each archived digital event item
    /// </summary>
    /// <param name="digitalEvent">DigitalEvent to look for in the archive</param>
    /// <param name="isSearchForNextEntry">True to search for a later result, false for a former result</param>
    /// <param name="lastSearchIndex">Zero-based tick index of the last search job that produced a matching digital event. Use this value to know where we are currenting in the archive</param>
    EventDataEntry GetEventEntry(DigitalEvent digitalEvent, bool isSearchForNextEntry, int lastSearchIndex);

    /// <summary>
    /// Get the complete archive of defined analog events
    /// </summary>
    ReadOnlyCollection<AnalogEvent> DefinedAnalogEvents { get; }

    /// <summary>
    /// Get the complete archive of defined digital events
    /// </summary>
    ReadOnlyCollection<DigitalEvent> DefinedDigitalEvents { get; }

    /// <summary>
    /// Get the event parameter groups
    /// </summary>
    ReadOnlyCollection<EventParameterGroup> EventParameterGroups { get; }

    /// <summary>
    /// Get the data source
    /// </summary>
    IFieldDataProvider DataLoggerSource { get; }

    /// <summary>
    /// Get the Constants object such as SetTime, TimePerTick, GetTickIndex etc
    /// </summary>
    /// <returns><see cref="EventLogMetaData"/></returns>
    EventLogMetaData GetEventLogConstants();

    /// <summary>
    /// Get the selected zero-based tick index
    /// For this control, it will be the selected zero-based archived event index (or the completed entry count - 1)
    /// </summary>
    Int32 CurrentZeroBasedIndex { get; }

    /// <summary>
    /// Update the selected zero based tick index
    /// </summary>
    /// <param name="newZeroBasedTickIndex">New item index</param>
    /// <param name="notifyingView">This <see cref="IEventLogView"/> will be signalled to "UpdateView" after the change. Use this to keep non-current views in-line</param>
    void UpdateZeroBasedIndex(Int32 newZeroBasedTickIndex, IEventLogView notifyingView);

    /// <summary>
    /// Get the maximum zero-based tick index
    /// For this view, it is the number of archived events - 1 (event index 0 = tick index 1, allow scrubbing bar displacement +/- 1 for zero-based index 0)
    /// </summary>
    int MaxZeroBasedIndex { get; }
  }
}
