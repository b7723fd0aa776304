namespace Dorrero.InsightII.PresentationLayer.InsightIIApp
{
    partial class FirmwareDetailsControl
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
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareDetailsControl));
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.spltCntMain = new System.Windows.Forms.SplitContainer();
            this.vGridFirmwaredetails = new DevExpress.XtraVerticalGrid.VGridControl();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.categoryRowFirmwareDetails = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.editorRowFileName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editorRowActuatorType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editorRowBuildNumber = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editorRowFirmwareVersion = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editorRowDateOfHeader = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.spltCntMain.Panel1.SuspendLayout();
            this.spltCntMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vGridFirmwaredetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).BeginInit();
            this.SuspendLayout();
            // 
            // spltCntMain
            // 
            resources.ApplyResources(this.spltCntMain, "spltCntMain");
            this.spltCntMain.Name = "spltCntMain";
            // 
            // spltCntMain.Panel1
            // 
            this.spltCntMain.Panel1.Controls.Add(this.vGridFirmwaredetails);
            this.spltCntMain.Panel2Collapsed = true;
            // 
            // vGridFirmwaredetails
            // 
            this.vGridFirmwaredetails.Appearance.Category.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.Category.BackColor")));
            this.vGridFirmwaredetails.Appearance.Category.BackColor2 = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.Category.BackColor2")));
            this.vGridFirmwaredetails.Appearance.Category.BorderColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.Category.BorderColor")));
            this.vGridFirmwaredetails.Appearance.Category.Font = ((System.Drawing.Font)(resources.GetObject("vGridFirmwaredetails.Appearance.Category.Font")));
            this.vGridFirmwaredetails.Appearance.Category.ForeColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.Category.ForeColor")));
            this.vGridFirmwaredetails.Appearance.Category.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("vGridFirmwaredetails.Appearance.Category.GradientMode")));
            this.vGridFirmwaredetails.Appearance.Category.Options.UseBackColor = true;
            this.vGridFirmwaredetails.Appearance.Category.Options.UseBorderColor = true;
            this.vGridFirmwaredetails.Appearance.Category.Options.UseFont = true;
            this.vGridFirmwaredetails.Appearance.Category.Options.UseForeColor = true;
            this.vGridFirmwaredetails.Appearance.CategoryExpandButton.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.CategoryExpandButton.BackColor")));
            this.vGridFirmwaredetails.Appearance.CategoryExpandButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.CategoryExpandButton.BorderColor")));
            this.vGridFirmwaredetails.Appearance.CategoryExpandButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.CategoryExpandButton.ForeColor")));
            this.vGridFirmwaredetails.Appearance.CategoryExpandButton.Options.UseBackColor = true;
            this.vGridFirmwaredetails.Appearance.CategoryExpandButton.Options.UseBorderColor = true;
            this.vGridFirmwaredetails.Appearance.CategoryExpandButton.Options.UseForeColor = true;
            this.vGridFirmwaredetails.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.Empty.BackColor")));
            this.vGridFirmwaredetails.Appearance.Empty.Options.UseBackColor = true;
            this.vGridFirmwaredetails.Appearance.ExpandButton.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.ExpandButton.BackColor")));
            this.vGridFirmwaredetails.Appearance.ExpandButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.ExpandButton.BorderColor")));
            this.vGridFirmwaredetails.Appearance.ExpandButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.ExpandButton.ForeColor")));
            this.vGridFirmwaredetails.Appearance.ExpandButton.Options.UseBackColor = true;
            this.vGridFirmwaredetails.Appearance.ExpandButton.Options.UseBorderColor = true;
            this.vGridFirmwaredetails.Appearance.ExpandButton.Options.UseForeColor = true;
            this.vGridFirmwaredetails.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.FocusedCell.BackColor")));
            this.vGridFirmwaredetails.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.FocusedCell.ForeColor")));
            this.vGridFirmwaredetails.Appearance.FocusedCell.Options.UseBackColor = true;
            this.vGridFirmwaredetails.Appearance.FocusedCell.Options.UseForeColor = true;
            this.vGridFirmwaredetails.Appearance.FocusedRecord.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.FocusedRecord.BackColor")));
            this.vGridFirmwaredetails.Appearance.FocusedRecord.Options.UseBackColor = true;
            this.vGridFirmwaredetails.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.FocusedRow.BackColor")));
            this.vGridFirmwaredetails.Appearance.FocusedRow.Font = ((System.Drawing.Font)(resources.GetObject("vGridFirmwaredetails.Appearance.FocusedRow.Font")));
            this.vGridFirmwaredetails.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.FocusedRow.ForeColor")));
            this.vGridFirmwaredetails.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vGridFirmwaredetails.Appearance.FocusedRow.Options.UseFont = true;
            this.vGridFirmwaredetails.Appearance.FocusedRow.Options.UseForeColor = true;
            this.vGridFirmwaredetails.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.HideSelectionRow.BackColor")));
            this.vGridFirmwaredetails.Appearance.HideSelectionRow.Font = ((System.Drawing.Font)(resources.GetObject("vGridFirmwaredetails.Appearance.HideSelectionRow.Font")));
            this.vGridFirmwaredetails.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.HideSelectionRow.ForeColor")));
            this.vGridFirmwaredetails.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.vGridFirmwaredetails.Appearance.HideSelectionRow.Options.UseFont = true;
            this.vGridFirmwaredetails.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.vGridFirmwaredetails.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.HorzLine.BackColor")));
            this.vGridFirmwaredetails.Appearance.HorzLine.Options.UseBackColor = true;
            this.vGridFirmwaredetails.Appearance.ReadOnlyRecordValue.ForeColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.ReadOnlyRecordValue.ForeColor")));
            this.vGridFirmwaredetails.Appearance.ReadOnlyRecordValue.Options.UseForeColor = true;
            this.vGridFirmwaredetails.Appearance.RecordValue.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.RecordValue.BackColor")));
            this.vGridFirmwaredetails.Appearance.RecordValue.ForeColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.RecordValue.ForeColor")));
            this.vGridFirmwaredetails.Appearance.RecordValue.Options.UseBackColor = true;
            this.vGridFirmwaredetails.Appearance.RecordValue.Options.UseForeColor = true;
            this.vGridFirmwaredetails.Appearance.RowHeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.RowHeaderPanel.BackColor")));
            this.vGridFirmwaredetails.Appearance.RowHeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.RowHeaderPanel.BorderColor")));
            this.vGridFirmwaredetails.Appearance.RowHeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("vGridFirmwaredetails.Appearance.RowHeaderPanel.Font")));
            this.vGridFirmwaredetails.Appearance.RowHeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.RowHeaderPanel.ForeColor")));
            this.vGridFirmwaredetails.Appearance.RowHeaderPanel.Options.UseBackColor = true;
            this.vGridFirmwaredetails.Appearance.RowHeaderPanel.Options.UseBorderColor = true;
            this.vGridFirmwaredetails.Appearance.RowHeaderPanel.Options.UseFont = true;
            this.vGridFirmwaredetails.Appearance.RowHeaderPanel.Options.UseForeColor = true;
            this.vGridFirmwaredetails.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("vGridFirmwaredetails.Appearance.VertLine.BackColor")));
            this.vGridFirmwaredetails.Appearance.VertLine.Options.UseBackColor = true;
            resources.ApplyResources(this.vGridFirmwaredetails, "vGridFirmwaredetails");
            this.vGridFirmwaredetails.LookAndFeel.UseDefaultLookAndFeel = false;
            this.vGridFirmwaredetails.Name = "vGridFirmwaredetails";
            this.vGridFirmwaredetails.OptionsBehavior.ResizeRowHeaders = false;
            this.vGridFirmwaredetails.OptionsBehavior.ResizeRowValues = false;
            this.vGridFirmwaredetails.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                                                                   this.repositoryItemTextEdit1,
                                                                   this.repositoryItemTextEdit2,
                                                                   this.repositoryItemTextEdit3,
                                                                   this.repositoryItemTextEdit4,
                                                                   this.repositoryItemTextEdit5});
            this.vGridFirmwaredetails.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                                                        this.categoryRowFirmwareDetails});
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.ReadOnly = true;
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.ReadOnly = true;
            // 
            // repositoryItemTextEdit3
            // 
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            this.repositoryItemTextEdit3.ReadOnly = true;
            // 
            // repositoryItemTextEdit4
            // 
            resources.ApplyResources(this.repositoryItemTextEdit4, "repositoryItemTextEdit4");
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            this.repositoryItemTextEdit4.ReadOnly = true;
            // 
            // repositoryItemTextEdit5
            // 
            resources.ApplyResources(this.repositoryItemTextEdit5, "repositoryItemTextEdit5");
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            this.repositoryItemTextEdit5.ReadOnly = true;
            // 
            // categoryRowFirmwareDetails
            // 
            this.categoryRowFirmwareDetails.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                                                                   this.editorRowFileName,
                                                                   this.editorRowActuatorType,
                                                                   this.editorRowBuildNumber,
                                                                   this.editorRowFirmwareVersion,
                                                                   this.editorRowDateOfHeader});
            resources.ApplyResources(this.categoryRowFirmwareDetails, "categoryRowFirmwareDetails");
            this.categoryRowFirmwareDetails.Properties.Caption = resources.GetString("categoryRowFirmwareDetails.Properties.Caption");
            this.categoryRowFirmwareDetails.Properties.CustomizationCaption = resources.GetString("categoryRowFirmwareDetails.Properties.CustomizationCaption");
            this.categoryRowFirmwareDetails.Properties.ToolTip = resources.GetString("categoryRowFirmwareDetails.Properties.ToolTip");
            // 
            // editorRowFileName
            // 
            resources.ApplyResources(this.editorRowFileName, "editorRowFileName");
            this.editorRowFileName.Properties.Caption = resources.GetString("editorRowFileName.Properties.Caption");
            this.editorRowFileName.Properties.CustomizationCaption = resources.GetString("editorRowFileName.Properties.CustomizationCaption");
            this.editorRowFileName.Properties.RowEdit = this.repositoryItemTextEdit1;
            this.editorRowFileName.Properties.ToolTip = resources.GetString("editorRowFileName.Properties.ToolTip");
            // 
            // editorRowActuatorType
            // 
            resources.ApplyResources(this.editorRowActuatorType, "editorRowActuatorType");
            this.editorRowActuatorType.Properties.Caption = resources.GetString("editorRowActuatorType.Properties.Caption");
            this.editorRowActuatorType.Properties.CustomizationCaption = resources.GetString("editorRowActuatorType.Properties.CustomizationCaption");
            this.editorRowActuatorType.Properties.RowEdit = this.repositoryItemTextEdit2;
            this.editorRowActuatorType.Properties.ToolTip = resources.GetString("editorRowActuatorType.Properties.ToolTip");
            // 
            // editorRowBuildNumber
            // 
            resources.ApplyResources(this.editorRowBuildNumber, "editorRowBuildNumber");
            this.editorRowBuildNumber.Properties.Caption = resources.GetString("editorRowBuildNumber.Properties.Caption");
            this.editorRowBuildNumber.Properties.CustomizationCaption = resources.GetString("editorRowBuildNumber.Properties.CustomizationCaption");
            this.editorRowBuildNumber.Properties.RowEdit = this.repositoryItemTextEdit3;
            this.editorRowBuildNumber.Properties.ToolTip = resources.GetString("editorRowBuildNumber.Properties.ToolTip");
            // 
            // editorRowFirmwareVersion
            // 
            resources.ApplyResources(this.editorRowFirmwareVersion, "editorRowFirmwareVersion");
            this.editorRowFirmwareVersion.Properties.Caption = resources.GetString("editorRowFirmwareVersion.Properties.Caption");
            this.editorRowFirmwareVersion.Properties.CustomizationCaption = resources.GetString("editorRowFirmwareVersion.Properties.CustomizationCaption");
            this.editorRowFirmwareVersion.Properties.RowEdit = this.repositoryItemTextEdit4;
            this.editorRowFirmwareVersion.Properties.ToolTip = resources.GetString("editorRowFirmwareVersion.Properties.ToolTip");
            // 
            // editorRowDateOfHeader
            // 
            resources.ApplyResources(this.editorRowDateOfHeader, "editorRowDateOfHeader");
            this.editorRowDateOfHeader.Properties.Caption = resources.GetString("editorRowDateOfHeader.Properties.Caption");
            this.editorRowDateOfHeader.Properties.CustomizationCaption = resources.GetString("editorRowDateOfHeader.Properties.CustomizationCaption");
            this.editorRowDateOfHeader.Properties.RowEdit = this.repositoryItemTextEdit5;
            this.editorRowDateOfHeader.Properties.ToolTip = resources.GetString("editorRowDateOfHeader.Properties.ToolTip");
            // 
            // FirmwareDetailsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.spltCntMain);
            this.Name = "FirmwareDetailsControl";
            this.spltCntMain.Panel1.ResumeLayout(false);
            this.spltCntMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vGridFirmwaredetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraVerticalGrid.VGridControl vGridFirmwaredetails;
        internal System.Windows.Forms.SplitContainer spltCntMain;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRowFirmwareDetails;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowFileName;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowActuatorType;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowBuildNumber;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowFirmwareVersion;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowDateOfHeader;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit5;
    }
}
