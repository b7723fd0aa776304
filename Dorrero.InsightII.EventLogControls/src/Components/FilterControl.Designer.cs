namespace Dorrero.InsightII.EventLogControls.Components
{
  partial class FilterControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnClearFilter = new System.Windows.Forms.Button();
      this.filterListBox = new System.Windows.Forms.CheckedListBox();
      this.SuspendLayout();
      // 
      // btnClearFilter
      // 
      this.btnClearFilter.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      this.btnClearFilter.Dock = System.Windows.Forms.DockStyle.Top;
      this.btnClearFilter.Location = new System.Drawing.Point(0, 0);
      this.btnClearFilter.Name = "btnClearFilter";
      this.btnClearFilter.Size = new System.Drawing.Size(117, 24);
      this.btnClearFilter.TabIndex = 0;
      this.btnClearFilter.Text = "(Clear Filter)";
      this.btnClearFilter.UseVisualStyleBackColor = false;
      this.btnClearFilter.Click += new System.EventHandler(this.BtnClearFilter_Click);
      // 
      // filterListBox
      // 
      this.filterListBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.filterListBox.FormattingEnabled = true;
      this.filterListBox.Location = new System.Drawing.Point(0, 24);
      this.filterListBox.Name = "filterListBox";
      this.filterListBox.Size = new System.Drawing.Size(117, 109);
      this.filterListBox.TabIndex = 1;
      this.filterListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.FilterListBox_ItemCheck);
      // 
      // FilterControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.filterListBox);
      this.Controls.Add(this.btnClearFilter);
      this.Name = "FilterControl";
      this.Size = new System.Drawing.Size(117, 134);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Button btnClearFilter;
    private System.Windows.Forms.CheckedListBox filterListBox;
  }
}
