/*
 * Shows the details of one firmware file as read-only rows in a vertical grid, and renders that
 * grid for printing. The constructor builds the designer layout, then overrides its
 * resource-loaded colours and fonts with the shared GlobalConstants scheme, and then fills each
 * editor row from the given FirmwareDetails. Print opens an interactive preview.
 * GetPrintableBitmap lays the same grid out for a caller's page settings and returns it as one
 * in-memory image.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dorrero.InsightII.FirmwareManager;
using Dorrero.InsightII.Utilities;
using System.Drawing.Printing;
using System.IO;
using System.Drawing.Imaging;
using DevExpress.XtraPrinting;
using DevExpress.XtraVerticalGrid.Rows;

namespace Dorrero.InsightII.PresentationLayer.InsightIIApp
{
    public partial class FirmwareDetailsControl : UserControl
    {
        public FirmwareDetailsControl(FirmwareDetails firmwareDetails)
        {
            // Must run first: it creates the grid and the rows that the lines below look up.
            InitializeComponent();
            // Runs after InitializeComponent so that these colours and fonts replace the ones just
            // loaded from resources.
            ApplyColorScheme();
            // Rows are found by their name string, so renaming a row in the designer means
            // changing these keys as well. The rows' editors are read-only, so these values are
            // for display only.
            vGridFirmwaredetails.Rows["editorRowFileName"].Properties.Value = firmwareDetails.Filename ;
            vGridFirmwaredetails.Rows["editorRowActuatorType"].Properties.Value = firmwareDetails.DeviceType;
            vGridFirmwaredetails.Rows["editorRowBuildNumber"].Properties.Value = firmwareDetails.BuildNumber;
            vGridFirmwaredetails.Rows["editorRowFirmwareVersion"].Properties.Value = firmwareDetails.FirmwareVersion;
            vGridFirmwaredetails.Rows["editorRowDateOfHeader"].Properties.Value = firmwareDetails.DateOfHeader;
        }

        /// <summary>
        /// Reassigns every appearance element the designer styled. The designer has already set the
        /// matching Use* flags, which is why they are not repeated here.
        /// </summary>
        private void ApplyColorScheme()
        {
            vGridFirmwaredetails.Appearance.Category.BackColor = GlobalConstants.CAT_BACKCOLOR;
            vGridFirmwaredetails.Appearance.Category.BackColor2 = GlobalConstants.CAT_BACKCOLOR2;
            vGridFirmwaredetails.Appearance.Category.BorderColor = GlobalConstants.CAT_BORDERCOLOR;
            vGridFirmwaredetails.Appearance.Category.Font = GlobalConstants.CAT_FONT;
            vGridFirmwaredetails.Appearance.Category.ForeColor = GlobalConstants.CAT_FORECOLOR;
            vGridFirmwaredetails.Appearance.CategoryExpandButton.BackColor = GlobalConstants.CAT_EXPAND_BTN_BACKCOLOR;
            vGridFirmwaredetails.Appearance.CategoryExpandButton.BorderColor = GlobalConstants.CAT_EXPAND_BTN_BORDERCOLOR;
            vGridFirmwaredetails.Appearance.CategoryExpandButton.ForeColor = GlobalConstants.CAT_EXPAND_BTN_FORECOLOR;
            vGridFirmwaredetails.Appearance.Empty.BackColor = GlobalConstants.EMPTY_BACKCOLOR;
            vGridFirmwaredetails.Appearance.ExpandButton.BackColor = GlobalConstants.EXPAND_BTN_BACKCOLOR;
            vGridFirmwaredetails.Appearance.ExpandButton.BorderColor = GlobalConstants.EXPAND_BTN_BORDERCOLOR;
            vGridFirmwaredetails.Appearance.ExpandButton.ForeColor = GlobalConstants.EXPAND_BTN_FORECOLOR;
            vGridFirmwaredetails.Appearance.FocusedCell.BackColor = GlobalConstants.FOCUSED_CELL_BACKCOLOR;
            vGridFirmwaredetails.Appearance.FocusedCell.ForeColor = GlobalConstants.FOCUSED_CELL_FORECOLOR;
            vGridFirmwaredetails.Appearance.FocusedRecord.BackColor = GlobalConstants.FOCUSED_RECORD_BACKCOLOR;
            vGridFirmwaredetails.Appearance.FocusedRow.BackColor = GlobalConstants.FOCUSED_ROW_BACKCOLOR;
            vGridFirmwaredetails.Appearance.FocusedRow.Font = GlobalConstants.FOCUSED_ROW_FONT;
            vGridFirmwaredetails.Appearance.FocusedRow.ForeColor = GlobalConstants.FOCUSED_ROW_FORECOLOR;
            vGridFirmwaredetails.Appearance.HideSelectionRow.BackColor = GlobalConstants.HIDE_SELECTION_ROW_BACKCOLOR;
            vGridFirmwaredetails.Appearance.HideSelectionRow.Font = GlobalConstants.HIDE_SELECTION_ROW_FONT;
            vGridFirmwaredetails.Appearance.HideSelectionRow.ForeColor = GlobalConstants.HIDE_SELECTION_ROW_FORECOLOR;
            vGridFirmwaredetails.Appearance.HideSelectionRow.Options.UseBackColor = true;
            vGridFirmwaredetails.Appearance.HorzLine.BackColor = GlobalConstants.HIDE_SELECTION_ROW_FORECOLOR;
            vGridFirmwaredetails.Appearance.ReadOnlyRecordValue.ForeColor = GlobalConstants.READONLY_RECORD_VALUE_FORECOLOR;
            vGridFirmwaredetails.Appearance.RecordValue.BackColor = GlobalConstants.RECORD_VALUE_BACKCOLOR;
            vGridFirmwaredetails.Appearance.RecordValue.ForeColor = GlobalConstants.RECORD_VALUE_FORECOLOR;
            vGridFirmwaredetails.Appearance.RowHeaderPanel.BackColor = GlobalConstants.ROW_HEADER_PANEL_BACKCOLOR;
            vGridFirmwaredetails.Appearance.RowHeaderPanel.BorderColor = GlobalConstants.ROW_HEADER_PANEL_BORDERCOLOR;
            vGridFirmwaredetails.Appearance.RowHeaderPanel.Font = GlobalConstants.ROW_HEADER_PANEL_FONT;
            vGridFirmwaredetails.Appearance.RowHeaderPanel.ForeColor = GlobalConstants.ROW_HEADER_PANEL_FORECOLOR;
            vGridFirmwaredetails.Appearance.VertLine.BackColor = GlobalConstants.VERTLINE_BACKCOLOR;
        }


        /// <summary>
        /// Enter and exit are logged around the preview call.
        /// </summary>
        public void Print()
        {
            LogWriter.Write(LogWriter.Level.Info,"Enter : FirmwareDetailsControl -> Print");
            vGridFirmwaredetails.ShowPrintPreview();
            LogWriter.Write(LogWriter.Level.Info, "Exit : FirmwareDetailsControl -> Print");
        }

        /// <summary>
        /// Builds a fresh printing system and link on every call, so repeated calls share no print
        /// state. The caller owns the returned bitmap and must dispose it. A null pageSettings
        /// fails at its first use.
        /// </summary>
        public Bitmap GetPrintableBitmap(PageSettings pageSettings)
        {
            LogWriter.Write(LogWriter.Level.Info,"Enter : FirmwareDetailsControl -> GetPrintableBitmap");

            PrintingSystem printingSystem = new PrintingSystem();
            PrintableComponentLink printableComponentLink = new PrintableComponentLink();
            printableComponentLink.PrintingSystem = printingSystem;
            printableComponentLink.Component = vGridFirmwaredetails;

            // The grid is laid out for the caller's paper size and orientation instead of the
            // printing system's defaults.
            printableComponentLink.PaperName = pageSettings.PaperSize.PaperName;
            printableComponentLink.Landscape = pageSettings.Landscape;
            
            // FitToPage is set before CreateDocument so that the document is built already scaled
            // to the page.
            printableComponentLink.PrintingSystem.ExecCommand(PrintingSystemCommand.FitToPage);
            printableComponentLink.CreateDocument();

            // This stream is not disposed here, because a Bitmap built from a stream needs that
            // stream to stay open for the bitmap's lifetime.
            MemoryStream memoryStream = new MemoryStream();
            printableComponentLink.PrintingSystem.ExportToImage(memoryStream, ImageFormat.Jpeg);
            // The bitmap is read from the start of the image just written.
            memoryStream.Position = 0;

            Bitmap result = new Bitmap(memoryStream);

            // The link and printing system are released here. The bitmap depends only on the
            // memory stream, not on either of them.
            printableComponentLink.Dispose();
            printingSystem.Dispose();
            return result;
        }
    }
}
