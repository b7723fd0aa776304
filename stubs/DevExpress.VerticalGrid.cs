// Stand-in for the DevExpress vertical grid (not served by any registry here): a control that holds
// category and editor rows, finds a row by name, keeps the appearance it is given and draws a plain
// grid of captions and values. ShowPrintPreview opens a plain window with the grid's picture.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
    }

    /// <summary>
    /// Colours and font of one part of a control.
    /// </summary>
    public class AppearanceObject
    {
        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            Font = Control.DefaultFont;
            ForeColor = Color.Black;
            BackColor = Color.White;
        }

        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get; private set; }
    }
}

namespace DevExpress.XtraVerticalGrid
{
    using DevExpress.Utils;

    public class VGridAppearanceCollection
    {
        public VGridAppearanceCollection()
        {
            Category = new AppearanceObject();
            CategoryExpandButton = new AppearanceObject();
            Empty = new AppearanceObject();
            ExpandButton = new AppearanceObject();
            FocusedCell = new AppearanceObject();
            FocusedRecord = new AppearanceObject();
            FocusedRow = new AppearanceObject();
            HideSelectionRow = new AppearanceObject();
            HorzLine = new AppearanceObject();
            ReadOnlyRecordValue = new AppearanceObject();
            RecordValue = new AppearanceObject();
            RowHeaderPanel = new AppearanceObject();
            VertLine = new AppearanceObject();
        }

        public AppearanceObject Category { get; private set; }
        public AppearanceObject CategoryExpandButton { get; private set; }
        public AppearanceObject Empty { get; private set; }
        public AppearanceObject ExpandButton { get; private set; }
        public AppearanceObject FocusedCell { get; private set; }
        public AppearanceObject FocusedRecord { get; private set; }
        public AppearanceObject FocusedRow { get; private set; }
        public AppearanceObject HideSelectionRow { get; private set; }
        public AppearanceObject HorzLine { get; private set; }
        public AppearanceObject ReadOnlyRecordValue { get; private set; }
        public AppearanceObject RecordValue { get; private set; }
        public AppearanceObject RowHeaderPanel { get; private set; }
        public AppearanceObject VertLine { get; private set; }
    }

    public class VGridOptionsBehavior
    {
        /// <summary>
        /// These flags are stored only. Rows here cannot be resized, whereas the real grid lets the
        /// user drag header and value widths when they are set.
        /// </summary>
        public bool ResizeRowHeaders { get; set; }
        public bool ResizeRowValues { get; set; }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }
    }

    /// <summary>
    /// Rows of a grid; a row is found by its name among all rows and their children.
    /// </summary>
    public class VGridRows : Collection<BaseRow>
    {
        public void AddRange(BaseRow[] rows)
        {
            foreach (BaseRow row in rows)
            {
                Add(row);
            }
        }

        public BaseRow this[string name]
        {
            get
            {
                foreach (BaseRow row in this)
                {
                    BaseRow found = row.Name == name ? row : row.ChildRows[name];
                    if (found != null)
                    {
                        return found;
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// A vertical grid: each row is a caption (left) and a value (right); category rows span both.
    /// </summary>
    public class VGridControl : Control, ISupportInitialize
    {
        public const int RowHeight = 20;

        public VGridControl()
        {
            Appearance = new VGridAppearanceCollection();
            LookAndFeel = new UserLookAndFeel();
            OptionsBehavior = new VGridOptionsBehavior();
            RepositoryItems = new RepositoryItemCollection();
            Rows = new VGridRows();
            DoubleBuffered = true;
        }

        public VGridAppearanceCollection Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public VGridOptionsBehavior OptionsBehavior { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public VGridRows Rows { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Opens a preview window showing the grid as it prints.
        /// </summary>
        public void ShowPrintPreview()
        {
            // The preview is a picture of the control at its current size, so rows below its
            // height are cut off. The DevExpress preview lays the grid out on printed pages.
            Bitmap picture = new Bitmap(Width, Height);
            DrawToBitmap(picture, new Rectangle(0, 0, Width, Height));
            Form preview = new Form { Text = "Print Preview", ClientSize = new Size(Width + 40, Height + 40), BackColor = Color.Gray };
            preview.Controls.Add(new PictureBox { Image = picture, Location = new Point(20, 20), Size = picture.Size });
            preview.Show();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (SolidBrush empty = new SolidBrush(Appearance.Empty.BackColor))
            {
                g.FillRectangle(empty, ClientRectangle);
            }
            int headerWidth = Width * 2 / 5;
            int y = 0;
            foreach (BaseRow category in Rows)
            {
                y = DrawRow(g, category, y, headerWidth);
                // Only top-level rows and their direct children are drawn, always expanded and
                // without scrolling. Deeper rows never show, unlike in the real grid.
                foreach (BaseRow row in category.ChildRows)
                {
                    y = DrawRow(g, row, y, headerWidth);
                }
            }
        }

        private int DrawRow(Graphics g, BaseRow row, int y, int headerWidth)
        {
            Rectangle bounds = new Rectangle(0, y, Width - 1, RowHeight);
            if (row is CategoryRow)
            {
                AppearanceObject a = Appearance.Category;
                using (LinearGradientBrush back = new LinearGradientBrush(bounds, a.BackColor, a.BackColor2, a.GradientMode))
                using (Pen border = new Pen(a.BorderColor))
                using (SolidBrush fore = new SolidBrush(a.ForeColor))
                {
                    g.FillRectangle(back, bounds);
                    g.DrawRectangle(border, bounds);
                    g.DrawString(row.Properties.Caption, a.Font, fore, 4, y + 3);
                }
            }
            else
            {
                Rectangle header = new Rectangle(0, y, headerWidth, RowHeight);
                Rectangle value = new Rectangle(headerWidth, y, Width - headerWidth, RowHeight);
                AppearanceObject h = Appearance.RowHeaderPanel;
                AppearanceObject v = Appearance.RecordValue;
                using (SolidBrush headerBack = new SolidBrush(h.BackColor))
                using (SolidBrush headerFore = new SolidBrush(h.ForeColor))
                using (SolidBrush valueBack = new SolidBrush(v.BackColor))
                using (SolidBrush valueFore = new SolidBrush(v.ForeColor))
                using (Pen horz = new Pen(Appearance.HorzLine.BackColor))
                using (Pen vert = new Pen(Appearance.VertLine.BackColor))
                {
                    g.FillRectangle(headerBack, header);
                    g.FillRectangle(valueBack, value);
                    g.DrawString(row.Properties.Caption, h.Font, headerFore, 14, y + 3);
                    // Values are drawn with ToString. RowEdit, ReadOnly and the focus appearances
                    // play no part, because this grid offers no editing or focus, which the real
                    // grid does.
                    g.DrawString(row.Properties.Value == null ? string.Empty : row.Properties.Value.ToString(), Font, valueFore, headerWidth + 4, y + 3);
                    g.DrawLine(horz, 0, y + RowHeight - 1, Width, y + RowHeight - 1);
                    g.DrawLine(vert, headerWidth, y, headerWidth, y + RowHeight);
                }
            }
            return y + RowHeight;
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    using DevExpress.XtraVerticalGrid;

    public class RowProperties
    {
        public string Caption { get; set; }
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public object Value { get; set; }
        public RepositoryItem RowEdit { get; set; }
    }

    /// <summary>
    /// A row of the grid, with its child rows.
    /// </summary>
    public class BaseRow
    {
        public BaseRow()
        {
            Properties = new RowProperties();
            ChildRows = new VGridRows();
        }

        public string Name { get; set; }
        public RowProperties Properties { get; private set; }
        public VGridRows ChildRows { get; private set; }
    }

    public class CategoryRow : BaseRow
    {
    }

    public class EditorRow : BaseRow
    {
    }
}
