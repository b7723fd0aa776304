// Stand-in for System.Windows.Forms.DataVisualization.Charting: Mono's assembly throws
// NotImplementedException on its first ChartAreas.Add. It keeps areas, axes, strip lines and series
// points, and draws each area's series plainly, stacked top to bottom. Only the members this code
// base uses are here.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AxisType { Primary, Secondary }
    public enum ChartValueType { Auto, DateTime }
    public enum SeriesChartType { Point, Line, StepLine }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross }
    public enum ChartDashStyle { NotSet, Dash }
    public enum DateTimeIntervalType { Auto, Days }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    public enum AreaAlignmentStyles { None, PlotPosition }

    /// <summary>
    /// The chart control: its areas share the control's height, each draws the series bound to it.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            ChartAreas = new Collection<ChartArea>();
            Series = new SeriesCollection(this);
            DoubleBuffered = true;
        }

        public Collection<ChartArea> ChartAreas { get; private set; }
        public SeriesCollection Series { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Tells which chart area holds the point (control coordinates).
        /// </summary>
        public HitTestResult HitTest(int x, int y)
        {
            // Only ChartArea is filled in. The real HitTestResult also reports the element type,
            // series, point index and axis under the point.
            HitTestResult result = new HitTestResult();
            for (int i = 0; i < ChartAreas.Count; i++)
            {
                if (AreaBounds(i).Contains(x, y))
                {
                    result.ChartArea = ChartAreas[i];
                }
            }
            return result;
        }

        private Rectangle AreaBounds(int index)
        {
            int height = ClientSize.Height / Math.Max(1, ChartAreas.Count);
            return new Rectangle(0, index * height, ClientSize.Width, height);
        }

        private static RectangleF PlotBounds(ChartArea area, Rectangle bounds)
        {
            ElementPosition p = area.InnerPlotPosition;
            // An automatic inner plot is a fixed inset here, 50 px on each side. The real chart
            // sizes it from the labels and titles.
            if (p.Auto)
            {
                return new RectangleF(bounds.X + 50, bounds.Y + 5, bounds.Width - 100, bounds.Height - 35);
            }
            return new RectangleF(bounds.X + bounds.Width * p.X / 100, bounds.Y + bounds.Height * p.Y / 100, bounds.Width * p.Width / 100, bounds.Height * p.Height / 100);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < ChartAreas.Count; i++)
            {
                DrawArea(e.Graphics, ChartAreas[i], PlotBounds(ChartAreas[i], AreaBounds(i)));
            }
        }

        private void DrawArea(Graphics g, ChartArea area, RectangleF plot)
        {
            using (SolidBrush back = new SolidBrush(area.BackColor))
            {
                g.FillRectangle(back, plot);
            }
            g.DrawRectangle(Pens.DimGray, plot.X, plot.Y, plot.Width, plot.Height);

            double xMin = double.MaxValue, xMax = double.MinValue;
            foreach (Series series in Series)
            {
                if (series.ChartArea == area.Name)
                {
                    foreach (DataPoint point in series.Points)
                    {
                        xMin = Math.Min(xMin, point.XValue);
                        xMax = Math.Max(xMax, point.XValue);
                    }
                }
            }
            if (xMin > xMax)
            {
                return;
            }
            Func<double, float> toX = delegate(double x) { return xMax == xMin ? plot.X + plot.Width / 2 : (float)(plot.X + (x - xMin) / (xMax - xMin) * plot.Width); };

            Region clip = g.Clip;
            g.SetClip(plot);
            // Each strip line is drawn once, and Interval is ignored. The real chart repeats a
            // strip every Interval when Interval is above zero.
            foreach (StripLine strip in area.AxisX.StripLines)
            {
                float left = Math.Max(plot.X, toX(strip.IntervalOffset));
                float right = Math.Min(plot.Right, toX(strip.IntervalOffset + strip.StripWidth));
                using (SolidBrush brush = new SolidBrush(strip.BackColor))
                {
                    g.FillRectangle(brush, left, plot.Y, Math.Max(0, right - left), plot.Height);
                }
            }
            foreach (Series series in Series)
            {
                if (series.ChartArea == area.Name && series.Points.Count > 0)
                {
                    DrawSeries(g, series, series.YAxisType == AxisType.Primary ? area.AxisY : area.AxisY2, plot, toX);
                }
            }
            g.Clip = clip;

            Brush text = Brushes.Black;
            g.DrawString(area.AxisY.Title, Font, text, plot.X - 2, plot.Y - 2, new StringFormat(StringFormatFlags.DirectionRightToLeft));
            // The secondary axis, and so its title, shows only while a series of this area is on it.
            if (Series.Any(series => series.ChartArea == area.Name && series.YAxisType == AxisType.Secondary))
            {
                g.DrawString(area.AxisY2.Title, Font, text, plot.Right + 2, plot.Y - 2);
            }
            // Only the first and last X values get labels, always shown as dates through
            // FromOADate whatever XValueType is. LabelStyle.Enabled, Interval and the grids are
            // ignored, whereas the real chart labels each interval and draws enabled grid lines.
            string format = area.AxisX.LabelStyle.Format.Trim('{', '}');
            g.DrawString(DateTime.FromOADate(xMin).ToString(format), Font, text, plot.X, plot.Bottom + 2);
            string last = DateTime.FromOADate(xMax).ToString(format);
            g.DrawString(last, Font, text, plot.Right - g.MeasureString(last, Font).Width, plot.Bottom + 2);
            g.DrawString(area.AxisX.Title, Font, text, plot.X + plot.Width / 2 - 20, plot.Bottom + 2);
        }

        private void DrawSeries(Graphics g, Series series, Axis axis, RectangleF plot, Func<double, float> toX)
        {
            // With NaN limits, each series is scaled to its own Y range, so two series on one axis
            // can end up on different scales. The real chart fits one range to every series on the
            // axis.
            double yMin = axis.Minimum, yMax = axis.Maximum;
            if (double.IsNaN(yMin) || double.IsNaN(yMax))
            {
                yMin = double.MaxValue;
                yMax = double.MinValue;
                foreach (DataPoint point in series.Points)
                {
                    yMin = Math.Min(yMin, point.YValues[0]);
                    yMax = Math.Max(yMax, point.YValues[0]);
                }
            }
            PointF[] points = new PointF[series.Points.Count];
            for (int i = 0; i < points.Length; i++)
            {
                double y = series.Points[i].YValues[0];
                points[i] = new PointF(toX(series.Points[i].XValue), yMax == yMin ? plot.Y + plot.Height / 2 : (float)(plot.Bottom - (y - yMin) / (yMax - yMin) * plot.Height));
            }
            using (Pen pen = new Pen(series.Color, Math.Max(1, series.BorderWidth)))
            using (SolidBrush brush = new SolidBrush(series.Color))
            {
                if (series.BorderDashStyle == ChartDashStyle.Dash)
                {
                    pen.DashStyle = DashStyle.Dash;
                }
                if (series.ChartType == SeriesChartType.StepLine)
                {
                    for (int i = 1; i < points.Length; i++)
                    {
                        g.DrawLines(pen, new PointF[] { points[i - 1], new PointF(points[i].X, points[i - 1].Y), points[i] });
                    }
                }
                else if (series.ChartType == SeriesChartType.Line && points.Length > 1)
                {
                    g.DrawLines(pen, points);
                }
                // Every marker style other than None is drawn as a filled circle. The real chart
                // draws squares, diamonds, triangles and crosses.
                if (series.MarkerStyle != MarkerStyle.None)
                {
                    float size = series.MarkerSize;
                    foreach (PointF p in points)
                    {
                        g.FillEllipse(brush, p.X - size / 2, p.Y - size / 2, size, size);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The chart's series; adding or removing one redraws the chart.
    /// </summary>
    public class SeriesCollection : Collection<Series>
    {
        private readonly Control _owner;

        public SeriesCollection(Control owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            _owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _owner.Invalidate();
        }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            AxisX = new Axis();
            AxisY = new Axis();
            AxisY2 = new Axis();
            CursorX = new Cursor();
            CursorY = new Cursor();
            InnerPlotPosition = new ElementPosition();
        }

        public string Name { get; set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }
        public Color BackColor { get; set; }
        /// <summary>
        /// Cursors, ScaleView and the alignment settings are only stored here. This stub has no
        /// mouse selection or zoom, which the real chart provides when IsUserSelectionEnabled or
        /// Zoomable is set.
        /// </summary>
        public Cursor CursorX { get; private set; }
        public Cursor CursorY { get; private set; }
        public ElementPosition InnerPlotPosition { get; private set; }
        public AreaAlignmentStyles AlignmentStyle { get; set; }
        public string AlignWithChartArea { get; set; }
    }

    public class Axis
    {
        public Axis()
        {
            LabelStyle = new LabelStyle();
            MajorGrid = new Grid();
            MajorTickMark = new Grid();
            ScaleView = new AxisScaleView();
            StripLines = new Collection<StripLine>();
            Title = string.Empty;
            Minimum = double.NaN;
            Maximum = double.NaN;
        }

        public IntervalAutoMode IntervalAutoMode { get; set; }
        public LabelStyle LabelStyle { get; private set; }
        public Grid MajorGrid { get; private set; }
        public Grid MajorTickMark { get; private set; }
        public AxisScaleView ScaleView { get; private set; }
        public Collection<StripLine> StripLines { get; private set; }
        public string Title { get; set; }

        /// <summary>
        /// NaN (the default) scales the axis to the data.
        /// </summary>
        public double Minimum { get; set; }
        public double Maximum { get; set; }
    }

    public class LabelStyle
    {
        public LabelStyle()
        {
            Format = string.Empty;
            Enabled = true;
        }

        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public string Format { get; set; }
        public bool Enabled { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; }
    }

    public class AxisScaleView
    {
        public bool Zoomable { get; set; }
    }

    public class Cursor
    {
        public bool IsUserSelectionEnabled { get; set; }
        public AxisType AxisType { get; set; }
    }

    public class ElementPosition
    {
        public ElementPosition()
        {
            Auto = true;
        }

        public bool Auto { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    /// <summary>
    /// A band across the X axis from IntervalOffset, StripWidth wide (in X units).
    /// </summary>
    public class StripLine
    {
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public double StripWidth { get; set; }
        public DateTimeIntervalType StripWidthType { get; set; }
        public Color BackColor { get; set; }
    }

    public class Series
    {
        public Series()
        {
            Points = new DataPointCollection();
            MarkerSize = 5;
            BorderWidth = 1;
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        public string Name { get; set; }
        public Color Color { get; set; }
        public ChartValueType XValueType { get; set; }
        public SeriesChartType ChartType { get; set; }
        public string ChartArea { get; set; }
        /// <summary>
        /// No legend is drawn, so IsVisibleInLegend and ToolTip have no effect here.
        /// </summary>
        public bool IsVisibleInLegend { get; set; }
        public string ToolTip { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; }
        public int BorderWidth { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public AxisType YAxisType { get; set; }
        public DataPointCollection Points { get; private set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>
        /// Replaces the points with one per X value; yValues[k] gives the k-th Y value of each
        /// point, by position. Dates become OLE automation dates.
        /// </summary>
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            foreach (object x in xValue)
            {
                Add(new DataPoint { XValue = x is DateTime ? ((DateTime)x).ToOADate() : Convert.ToDouble(x), YValues = new double[yValues.Length] });
            }
            for (int k = 0; k < yValues.Length; k++)
            {
                int i = 0;
                foreach (object y in yValues[k])
                {
                    this[i++].YValues[k] = Convert.ToDouble(y);
                }
            }
        }
    }

    public class LegendItem
    {
        public string Name { get; set; }
        public Color Color { get; set; }
    }

    public class HitTestResult
    {
        public ChartArea ChartArea { get; set; }
    }
}
