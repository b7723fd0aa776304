/*
 * A hidden, bordered panel holding a checked list of filter items above a clear button, which
 * owners fill and wire through the two exposed properties. The clear button stays enabled only
 * while at least one item is checked. The ItemCheck handler keeps it in step, and clearing
 * unchecks each item so that handler disables the button on the last one.
 */
using System;
using System.Windows.Forms;
namespace Dorrero.InsightII.EventLogControls.Components
{
  internal partial class FilterControl : UserControl
  {
    public FilterControl()
    {
      InitializeComponent();
      Visible = false;
      BorderStyle = BorderStyle.FixedSingle;
      TabStop = false;
      this.btnClearFilter.Enabled = (this.filterListBox.CheckedItems.Count > 0);
    }

    protected override bool ProcessKeyMessage(ref Message m)
    {
      return ProcessKeyEventArgs(ref m);
    }

    /// <summary>
    /// Returning true makes every key, including arrows and Tab, reach the control as input instead
    /// of moving focus.
    /// </summary>
    protected override bool IsInputKey(Keys keyData)
    {
      return true;
    }

    #region Control Event Handlers

    private void FilterListBox_ItemCheck(Object sender, ItemCheckEventArgs e)
    {
      if(e.NewValue == CheckState.Checked) 
      {  
        if(!btnClearFilter.Enabled) 
        {
          btnClearFilter.Enabled = true;
        } 
      } 
      else if((filterListBox.CheckedItems.Count == 1) && e.NewValue == CheckState.Unchecked) 
      {
        // ItemCheck fires before the new state is applied, so a count of 1 means the item being
        // unchecked is the last checked one.
        this.btnClearFilter.Enabled = false;
      }
    }

    private void BtnClearFilter_Click(object sender, EventArgs e)
    {
      if(filterListBox.CheckedItems.Count == 0)
      {
        return;
      }
      // Unchecking the items lets FilterListBox_ItemCheck disable the button with the last one.
      for(int i = 0; i < filterListBox.Items.Count; i++)
      {
        filterListBox.SetItemChecked(i, false);
      }
    }
    #endregion

    public CheckedListBox FilterCheckListBox 
    {
      get { return filterListBox; }
    }

    public Button ClearFilterButton
    {
      get { return btnClearFilter; }
    }
  }
}
