using System;
namespace Dorrero.InsightII.EventLogControls
{
  /// <summary>
  /// Supplies the filter list entries. Raising OnFilterListReloaded means the list must be refilled
  /// from GetFilterItems.
  /// </summary>
  internal interface IFilterInfoProvider
  {
    /// <summary>
    /// Get a collection of items to be displayed in a CheckedListBox
    /// </summary>
    /// <returns>object[] (Strings, or <see cref="IVGridPropertyComparer"/> instances)</returns>
    object[] GetFilterItems();

    /// <summary>
    /// Invoke this event when your event filters have changed and the CheckedListBox displaying the event filters should be repopulated using the GetFilterItems() method
    /// </summary>
    event EventHandler OnFilterListReloaded;
  }
}
