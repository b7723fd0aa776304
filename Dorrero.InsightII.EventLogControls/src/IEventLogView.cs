using Dorrero.InsightII.DataClient.Models.DataLoggers.EventlogViewer;
namespace Dorrero.InsightII.EventLogControls
{
  /// <summary>
  /// Provides a base view that can receive fresh event data items
  /// </summary>
  internal interface IEventLogView
  {
    /// <summary>
    /// Ask the view to update itself with the latest data from the view controller
    /// </summary>
    /// <param name="updateToNextEntry">False to update to a former entry, true to update to the next entry</param>
    void UpdateView(bool updateToNextEntry);
  }
}
