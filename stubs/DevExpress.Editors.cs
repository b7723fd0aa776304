// Stand-in for the DevExpress editors (not served by any registry here): the zoom track bar, the
// look-and-feel setting and the repository items, with only the members this code base uses.
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public bool UseDefaultLookAndFeel { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A track bar whose settings sit in Properties and which raises EditValueChanged when its
    /// value changes.
    /// </summary>
    public class ZoomTrackBarControl : TrackBar
    {
        public ZoomTrackBarControl()
        {
            Properties = new RepositoryItemZoomTrackBar(this);
            ValueChanged += delegate(object sender, EventArgs e)
            {
                if (EditValueChanged != null)
                {
                    EditValueChanged(this, e);
                }
            };
        }

        public RepositoryItemZoomTrackBar Properties { get; private set; }

        public event EventHandler EditValueChanged;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum ScrollThumbStyle
    {
        Rectangle,
        ArrowDownRight
    }

    /// <summary>
    /// Editor settings that a grid row or an editor refers to.
    /// </summary>
    public class RepositoryItem : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        public string Name { get; set; }
        public bool ReadOnly { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
    }

    /// <summary>
    /// The settings of a ZoomTrackBarControl; the range goes straight to the track bar.
    /// </summary>
    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        private readonly TrackBar _owner;

        public RepositoryItemZoomTrackBar(TrackBar owner)
        {
            _owner = owner;
            LookAndFeel = new UserLookAndFeel();
        }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public int Maximum
        {
            get { return _owner.Maximum; }
            set { _owner.Maximum = value; }
        }

        public int Minimum
        {
            get { return _owner.Minimum; }
            set { _owner.Minimum = value; }
        }

        public ScrollThumbStyle ScrollThumbStyle { get; set; }
        public bool ShowValueToolTip { get; set; }
    }
}
