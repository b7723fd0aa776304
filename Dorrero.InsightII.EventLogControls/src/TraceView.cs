/*
 * Shows a window of event-log entries around the controller's current entry: analog traces in one
 * chart area and digital bit traces in a second area that shares the same time axis. The
 * constructor builds one chart series per defined analog and digital event. UpdateView then reads
 * entries from the controller, refills a shared timestamp list and the per-field value lists, and
 * the two Update…Points methods bind those lists to whichever series are selected. Analog traces
 * are chosen in a checked list, with the first on the primary Y axis and a second on the
 * secondary; digital traces are chosen per row in an eight-row grid. A white vertical cursor marks
 * the current entry, and background shading marks the span from the incorrect timestamp onward.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Dorrero.InsightII.DataClient.Models.DataLoggers;
using Dorrero.InsightII.DataClient.Models.DataLoggers.EventlogViewer;
using Dorrero.InsightII.Interfaces;
using MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle;
using DefinedMarkerStyle = Dorrero.InsightII.Interfaces.MarkerStyle;

#endregion

namespace Dorrero.InsightII.EventLogControls
{
    internal class TraceView : UserControl, IEventLogView
    {
        /// <summary>
        /// Fills the shared palette with 32 colors keyed 0 to 31. Analog traces take their color by
        /// list index and digital traces by grid row, so analog trace 0 and digital row 0 both get
        /// Gold. A 33rd analog event would ask for a key that is not present and throw
        /// KeyNotFoundException.
        /// </summary>
        static TraceView()
        {
            _plotColors = new Dictionary<int, Color>();
            _plotColors[0] = Color.Gold;
            _plotColors[1] = Color.DarkRed;
            _plotColors[2] = Color.Aqua;
            _plotColors[3] = Color.Blue;
            _plotColors[4] = Color.BlueViolet;
            _plotColors[5] = Color.HotPink;
            _plotColors[6] = Color.GreenYellow;
            _plotColors[7] = Color.Green;
            _plotColors[8] = Color.Silver;
            _plotColors[9] = Color.Cyan;
            _plotColors[10] = Color.DarkGray;
            _plotColors[11] = Color.DarkOrange;
            _plotColors[12] = Color.AntiqueWhite;
            _plotColors[13] = Color.DarkViolet;
            _plotColors[14] = Color.DeepSkyBlue;
            _plotColors[15] = Color.AliceBlue;
            _plotColors[16] = Color.Brown;
            _plotColors[17] = Color.Beige;
            _plotColors[18] = Color.Azure;
            _plotColors[19] = Color.Lavender;
            _plotColors[20] = Color.LightGoldenrodYellow;
            _plotColors[21] = Color.Lime;
            _plotColors[22] = Color.LimeGreen;
            _plotColors[23] = Color.Maroon;
            _plotColors[24] = Color.Olive;
            _plotColors[25] = Color.Orange;
            _plotColors[26] = Color.Chocolate;
            _plotColors[27] = Color.RoyalBlue;
            _plotColors[28] = Color.Teal;
            _plotColors[29] = Color.WhiteSmoke;
            _plotColors[30] = Color.Yellow;
            _plotColors[31] = Color.SeaGreen;
        }

        #region - Fields from IEventLogView -

        /// <summary>
        /// Timestamps supplied by the caller. They are read only by AddVerticalStripLine, which
        /// compares them to decide how the chart backgrounds are shaded.
        /// </summary>
        private DateTime _incorrectTimeStamp;
        private DateTime _lastTimeStamp;
        private DateTime _firstTimeStamp;

        #endregion

        /// <summary>
        /// Construction order matters. The series and value lists built by SetAnalogTraces and
        /// SetDigitalTraces must exist before UpdateView fills them. Checking the first analog item
        /// last raises chkListAnalogTraces_ItemChecked, which adds that trace's series and plots it
        /// from the data UpdateView has just loaded.
        /// </summary>
        public TraceView(IEventLogViewController controller, DateTime incorrectTimeStamp, DateTime lastTimeStamp, DateTime firstTimeStamp)
        {
            InitializeComponent();
            this._incorrectTimeStamp = incorrectTimeStamp;
            this._lastTimeStamp = lastTimeStamp;
            this._firstTimeStamp = firstTimeStamp;

            this._controller = controller;

            // A width of -1 asks the ListView to size the column to its content; the resulting
            // width is doubled once the lists are filled.
            chkListAnalogTraces.Columns[0].Width = -1;
            cloneChkListAnalogTraces.Columns[0].Width = -1;

            // setup Chart Series for CURSOR ANALOG
            _cursorAnalog.Color = Color.White;
            // The analog cursor is a white two-point step line placed at _chartAreaMedian, drawn
            // in the analog area (index 0) and kept out of the legend.
            _cursorAnalog.XValueType = ChartValueType.DateTime;
            _cursorAnalog.ChartType = SeriesChartType.StepLine;
            _cursorAnalog.ChartArea = chartCntrlMain.ChartAreas[0].Name;
            _cursorAnalog.IsVisibleInLegend = false;

            // setup Chart Series for CURSOR DIGITAL
            _cursorDigital.Color = Color.White;
            // The digital cursor mirrors the analog one but is drawn in the digital area (index
            // 1).
            _cursorDigital.IsVisibleInLegend = false;
            _cursorDigital.XValueType = ChartValueType.DateTime;
            _cursorDigital.ChartType = SeriesChartType.StepLine;
            _cursorDigital.ChartArea = chartCntrlMain.ChartAreas[1].Name;

            // Both cursor series stay in the chart for the control's lifetime. The series-removal
            // loops elsewhere skip any series whose name contains "Cursor", which is how these two
            // survive them.
            this.chartCntrlMain.Series.Add(_cursorAnalog);
            this.chartCntrlMain.Series.Add(_cursorDigital);

            this.chartCntrlMain.ChartAreas[0].AxisX.LabelStyle.Format = "{dd-MM-yyyy HH:mm:ss.fff}";
            this.chartCntrlMain.ChartAreas[1].AxisX.LabelStyle.Format = "{dd-MM-yyyy HH:mm:ss.fff}";

            // Analog setup comes first. SetDigitalTraces then fills the grid with its
            // CellValueChanged handler detached, so no redraw runs before any data has been
            // loaded.
            this.SetAnalogTraces();
            this.SetDigitalTraces();

            // Loads the first window of entries. _analogPlots is still empty here, so only the
            // digital rows are drawn and the analog axis titles are cleared.
            this.UpdateView(true);

            // The shading depends only on the three constructor timestamps, so it is set once here
            // and is not redone by later UpdateView calls.
            this.AddVerticalStripLine();
            // Checking item 0 raises chkListAnalogTraces_ItemChecked, which puts the first analog
            // trace on the primary axis. This line throws if no analog event is defined.
            chkListAnalogTraces.Items[0].Checked = true;

            chkListAnalogTraces.Columns[0].Width = 2 * chkListAnalogTraces.Columns[0].Width;
            cloneChkListAnalogTraces.Columns[0].Width = 2 * cloneChkListAnalogTraces.Columns[0].Width;
        }

        // these list contain the entire list of ANALOG / DIGITAL TRACE SERIES
        private List<AnalogEvent> _availableAnalogTraces = new List<AnalogEvent>();
        /// <summary>
        /// Keyed by display name, which is also the combo-box text in the grid and the key of both
        /// digital series maps. Display names must therefore be unique; a duplicate makes Add in
        /// SetDigitalTraces throw.
        /// </summary>
        private Dictionary<string, DigitalEvent> _availableDigitalTraces = new Dictionary<string, DigitalEvent>();

        private static Dictionary<int, Color> _plotColors;
        /// <summary>
        /// Keys run 0 to 7, one per grid row. SetDigitalTraces fills all eight, and later grid
        /// changes only overwrite entries, so the count stays eight once the grid is filled.
        /// </summary>
        private Dictionary<int, DigitalEvent> _digitalPlots = new Dictionary<int, DigitalEvent>(); //// KEY : rowId , Value : Selected traces from available DIGITAL Traces
        /// <summary>
        /// Holds only the checked analog traces and is rebuilt from scratch on each check change.
        /// The key is the trace's index in _availableAnalogTraces, which also selects its series,
        /// value list, color and entry in AnalogEventDefinitionMap.
        /// </summary>
        private Dictionary<int, AnalogEvent> _analogPlots = new Dictionary<int, AnalogEvent>();    //// KEY : rowId , Value : Selected traces from available ANALOG Traces

        // these maps will have mapping between the trace name and its corresponding Chart Series object
        private Dictionary<string, Series> _digitalDataSeriesMap = new Dictionary<string, Series>();
        /// <summary>
        /// The lower-level series is a dashed horizontal line at a digital trace's low level, drawn
        /// across the whole time window as a baseline under the step line.
        /// </summary>
        private Dictionary<string, Series> _digitalLowerLevelSeriesMap = new Dictionary<string, Series>();
        /// <summary>
        /// Unlike the two digital maps, which are keyed by display name, this map is keyed by index
        /// into _availableAnalogTraces.
        /// </summary>
        private Dictionary<int, Series> _analogDataSeriesMap = new Dictionary<int, Series>();
        
        // the graph values will be read from these collections
        private int _offsetAroundMid = 2;
        /// <summary>
        /// Maps FieldID, then bit position, to one 0 or 1 per entry in the current window. The
        /// inner lists are created once in SetDigitalTraces; UpdateView only clears and refills
        /// them.
        /// </summary>
        private Dictionary<int, Dictionary<int, List<int>>> _mapEventSnapShotBitValueCollection = new Dictionary<int, Dictionary<int, List<int>>>();
        /// <summary>
        /// Analog values per analog index, filled in step with the timestamps. Index 0 always
        /// receives AnalogField1; indices 1 and 2 receive AnalogField2 and AnalogField3 only when
        /// those fields are defined.
        /// </summary>
        private Dictionary<int, List<double>> _mapEventSnapShotAnalogFieldValueCollection = new Dictionary<int, List<double>>();
        /// <summary>
        /// Timestamps of the entries in the current window; these are the X values shared by every
        /// analog and digital series.
        /// </summary>
        private List<DateTime> _xAxisCoordinateList = new List<DateTime>();

        // these objects represent the cursor for analog and digital traces.
        private Series _cursorAnalog = new Series("CursorAnalog");
        private Series _cursorDigital = new Series("CursorDigital");

        /// <summary>
        /// Timestamp of the controller's current entry when it lies strictly between the first and
        /// last entry. It is null at either end, and then neither cursor is drawn.
        /// </summary>
        private DateTime? _chartAreaMedian = null;

        #region - Private methods -

        /// <summary>
        /// Builds swatches, value lists and two series per defined digital event, then fills the
        /// eight grid rows. The loop at the end reads digitalTraceNames[0..7] and
        /// digitalImageList.Images[0..7], so at least eight digital events must be defined.
        /// </summary>
        private void SetDigitalTraces()
        {
            // A copy of the defined events, read by position in the loops below.
            List<DigitalEvent> definedDigitalEvents = (new List<DigitalEvent>(_controller.DefinedDigitalEvents));
            // The loop at the end writes rows 0 to 7, so the grid must hold eight rows after this
            // call.
            this.dataGridView1.Rows.Add(7);
            List<string> digitalTraceNames = new List<string>();
            for (int i = 0; i < definedDigitalEvents.Count; i++)
            {
                // Only the first eight events get a swatch, one per grid row, so an image's index
                // in digitalImageList equals the row that shows it.
                if (i < 8)
                {
                    // A 12 by 12 swatch: a black 1-pixel border around an inner 10 by 10 square in
                    // the palette color.
                    Bitmap bmp = new Bitmap(12, 12);
                    Rectangle rect = new Rectangle(0, 0, 11, 11);

                    using (Graphics g = Graphics.FromImage(bmp))
                    using (Pen pen = new Pen(Brushes.Black, 1))
                    using (SolidBrush brush = new SolidBrush(_plotColors[i]))
                    {
                        g.DrawRectangle(pen, rect);
                        g.FillRectangle(brush, 1, 1, 10, 10);
                    }

                    this.digitalImageList.Images.Add(bmp);
                }

                this._availableDigitalTraces.Add(definedDigitalEvents[i].DisplayName, definedDigitalEvents[i]);
                digitalTraceNames.Add(definedDigitalEvents[i].DisplayName);
                // Several digital events can share one FieldID, each on its own bit. The FieldID
                // entry is therefore created only once, and each bit gets its own empty list.
                if (!this._mapEventSnapShotBitValueCollection.ContainsKey(definedDigitalEvents[i].FieldID))
                {
                    this._mapEventSnapShotBitValueCollection.Add(definedDigitalEvents[i].FieldID, new Dictionary<int, List<int>>());
                }
                // This is an assignment rather than Add, so two events with the same FieldID and
                // bit position end up reading one shared list instead of throwing.
                this._mapEventSnapShotBitValueCollection[definedDigitalEvents[i].FieldID][definedDigitalEvents[i].BitPosition] = new List<int>();
            }

            ChartArea digitalChartArea = this.chartCntrlMain.ChartAreas[1];
            // Each event gets two series: the main step line and the dashed lower-level line. Both
            // are named after the event ID here; the loop further down renames the series for the
            // first eight events after their row index.
            foreach (KeyValuePair<string, DigitalEvent> kvp in _availableDigitalTraces)
            {
                DigitalEvent eventEntry = kvp.Value;

                Series dataSeries = new Series();
                dataSeries.XValueType = ChartValueType.DateTime;
                dataSeries.ToolTip = "X: #VALX{HH:mm:ss.fff}\n" + kvp.Value.DisplayName;
                dataSeries.ChartArea = digitalChartArea.Name;
                dataSeries.IsVisibleInLegend = false;
                dataSeries.ChartType = SeriesChartType.StepLine;
                dataSeries.Name = eventEntry.ID;
                dataSeries.MarkerStyle = MarkerStyle.None;
                this._digitalDataSeriesMap[kvp.Value.DisplayName] = dataSeries;

                Series dataSeriesLowerLevel = new Series();
                dataSeriesLowerLevel.XValueType = ChartValueType.DateTime;
                dataSeriesLowerLevel.ToolTip = "X: #VALX{HH:mm:ss.fff}\n" + kvp.Value.DisplayName;
                dataSeriesLowerLevel.ChartArea = digitalChartArea.Name;
                dataSeriesLowerLevel.IsVisibleInLegend = false;
                dataSeriesLowerLevel.ChartType = SeriesChartType.Line;
                dataSeriesLowerLevel.Name = eventEntry.ID + "LOWER";
                dataSeriesLowerLevel.MarkerStyle = MarkerStyle.None;
                dataSeriesLowerLevel.BorderDashStyle = ChartDashStyle.Dash;
                this._digitalLowerLevelSeriesMap[kvp.Value.DisplayName] = dataSeriesLowerLevel;
            }

            // Setting cell values below would otherwise raise dataGridView1_CellValueChanged,
            // which redraws from _mapEventSnapShotBitValueCollection before UpdateView has filled
            // it.
            this.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            for (int i = 0; i < 8; i++)
            {
                this.dataGridView1.Rows[i].Cells[0].Value = this.digitalImageList.Images[i];
                ((DataGridViewComboBoxCell)this.dataGridView1.Rows[i].Cells[1]).DataSource = digitalTraceNames;
                // Each row starts with the trace at the same position in the defined list; for
                // example, row 3 shows the fourth digital event.
                this.dataGridView1.Rows[i].Cells[1].Value = digitalTraceNames[i];
                this.dataGridView1.Rows[i].Cells[1].ToolTipText = digitalTraceNames[i];
                // The names "i" and "i_Lower" are what UpdateDigitalTracePoints matches with
                // EndsWith to find and remove a row's previous series. Rows and series are
                // therefore tied by name, not by reference.
                if (this._digitalDataSeriesMap.Count > 0 && this._digitalLowerLevelSeriesMap.Count > 0)
                {
                    this._digitalPlots[i] = this._availableDigitalTraces[digitalTraceNames[i]];
                    this._digitalDataSeriesMap[digitalTraceNames[i]].Color = _plotColors[i];
                    this._digitalDataSeriesMap[digitalTraceNames[i]].Name = i.ToString();
                    this._digitalLowerLevelSeriesMap[digitalTraceNames[i]].Color = _plotColors[i];
                    this._digitalLowerLevelSeriesMap[digitalTraceNames[i]].Name = i.ToString() + "_Lower";
                }
            }
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
        }

        private void SetAnalogTraces()
        {
            List<AnalogEvent> definedAnalogEvents = (new List<AnalogEvent>(_controller.DefinedAnalogEvents));

            // For each analog event, in definition order, this builds a swatch, a list entry and
            // an empty value list, all sharing the event's list index. The swatch's image index
            // equals that index.
            for (int i = 0; i < definedAnalogEvents.Count; i++)
            {
                Bitmap bmp = new Bitmap(12, 12);
                Rectangle rect = new Rectangle(0, 0, 11, 11);

                using (Graphics g = Graphics.FromImage(bmp))
                using (Pen pen = new Pen(Brushes.Black, 1))
                using (SolidBrush brush = new SolidBrush(_plotColors[i]))
                {
                    g.DrawRectangle(pen, rect);
                    g.FillRectangle(brush, 1, 1, 10, 10);
                }

                this.analogImageList.Images.Add(bmp);
                this._availableAnalogTraces.Add(definedAnalogEvents[i]);
                this.chkListAnalogTraces.Items.Add(definedAnalogEvents[i].DisplayName);
                this.chkListAnalogTraces.Items[i].ImageIndex = i;
                // UpdateView always appends to key 0, so at least one analog event must be
                // defined.
                this._mapEventSnapShotAnalogFieldValueCollection[i] = new List<double>();
            }

            this.chkListAnalogTraces.SmallImageList = this.analogImageList;

            ChartArea chartArea = this.chartCntrlMain.ChartAreas[0];
            // A series is built for every analog event, but it is added to the chart only while
            // its item is checked, by chkListAnalogTraces_ItemChecked.
            for (int i = 0; i < _availableAnalogTraces.Count; i++)
            {
                AnalogEvent eventEntry = _availableAnalogTraces[i];

                Series dataSeries = new Series();
                dataSeries.XValueType = ChartValueType.DateTime;
                dataSeries.ToolTip = "X: #VALX{HH:mm:ss.fff} Y: #VALY\n" + _availableAnalogTraces[i].DisplayName;
                dataSeries.Color = _plotColors[i];
                dataSeries.ChartArea = chartArea.Name;
                dataSeries.IsVisibleInLegend = false;
                dataSeries.ChartType = SeriesChartType.Line;
                dataSeries.Name = eventEntry.ID;
                // Chart type and marker style set here are only starting values.
                // UpdateAnalogTracesPoints overwrites them from the event's chart definition each
                // time a line-chart or point-chart trace is drawn.
                dataSeries.MarkerStyle = MarkerStyle.Circle;
                this._analogDataSeriesMap[i] = dataSeries;
            }
        }

        private void UpdateAnalogTracesPoints()
        {
            // The cursor is cleared first, so no stale cursor line remains when nothing is
            // selected or no median exists.
            _cursorAnalog.Points.Clear();
            // With no trace selected, the axis titles are blanked and the axis ranges are left as
            // they were.
            if (this._analogPlots.Count == 0)
            {
                chartCntrlMain.ChartAreas[0].AxisY.Title = "";
                chartCntrlMain.ChartAreas[0].AxisY2.Title = "";
                return;
            }

            // Copying the selection into a list gives access by position: element 0 is drawn on
            // the primary Y axis and element 1, if present, on the secondary.
            // chkListAnalogTraces_ItemChecked keeps the selection at one or two items.
            List<SeriesIndexWrapper> analogEventSeriesList = new List<SeriesIndexWrapper>();
            foreach (KeyValuePair<int, AnalogEvent> kvp in this._analogPlots)
            {
                analogEventSeriesList.Add(new SeriesIndexWrapper() { Event = kvp.Value, SeriesIndex = kvp.Key });
            }

            Series primarySeries = _analogDataSeriesMap[analogEventSeriesList[0].SeriesIndex];

            // The chart definition is looked up by the same index as the series, so
            // AnalogEventDefinitionMap needs a key for each analog list index. Line charts take
            // marker size, marker style and line width; point charts take marker size and style;
            // any other chart type keeps the series' current settings.
            ChartType chartType = _controller.GetEventLogConstants().AnalogEventDefinitionMap[analogEventSeriesList[0].SeriesIndex].Chart.Type;
            if (chartType == ChartType.LineChart)
            {
                primarySeries.ChartType = SeriesChartType.Line;
                LineChart lineChart = (LineChart)_controller.GetEventLogConstants().AnalogEventDefinitionMap[analogEventSeriesList[0].SeriesIndex].Chart;
                primarySeries.MarkerSize = lineChart.MarkerSize;
                primarySeries.MarkerStyle = this.GetMarkerStyle(lineChart.MarkerStyle);
                primarySeries.BorderWidth = lineChart.LineWidth;
            }
            else if (chartType == ChartType.PointChart)
            {
                primarySeries.ChartType = SeriesChartType.Point;
                PointChart pointChart = (PointChart)_controller.GetEventLogConstants().AnalogEventDefinitionMap[analogEventSeriesList[0].SeriesIndex].Chart;
                primarySeries.MarkerSize = pointChart.MarkerSize;
                primarySeries.MarkerStyle = this.GetMarkerStyle(pointChart.MarkerStyle);
            }

            // The primary axis is pinned to the event's defined range rather than auto-scaled, so
            // values outside RangeMinValue to RangeMaxValue lie beyond the visible axis range.
            double primaryRangeMin = _controller.GetEventLogConstants().AnalogEventDefinitionMap[analogEventSeriesList[0].SeriesIndex].RangeMinValue;
            double primaryRangeMax = _controller.GetEventLogConstants().AnalogEventDefinitionMap[analogEventSeriesList[0].SeriesIndex].RangeMaxValue;

            List<double> yAxisDataList = this._mapEventSnapShotAnalogFieldValueCollection[analogEventSeriesList[0].SeriesIndex];
            this.ProcessAnalogDataSeries(primarySeries, yAxisDataList, analogEventSeriesList[0].Event.DisplayName, AxisType.Primary);
            this.chartCntrlMain.ChartAreas[0].AxisY.Title = analogEventSeriesList[0].Event.DisplayName;
            this.chartCntrlMain.ChartAreas[0].AxisY.Minimum = primaryRangeMin;
            this.chartCntrlMain.ChartAreas[0].AxisY.Maximum = primaryRangeMax;

            // Only a second selection is handled, since the check handler never lets a third one
            // through. Unlike the primary series, the secondary series gets its chart style after
            // its points are bound.
            if (analogEventSeriesList.Count == 2)
            {
                double secondaryRangeMin = _controller.GetEventLogConstants().AnalogEventDefinitionMap[analogEventSeriesList[1].SeriesIndex].RangeMinValue;
                double secondaryRangeMax = _controller.GetEventLogConstants().AnalogEventDefinitionMap[analogEventSeriesList[1].SeriesIndex].RangeMaxValue;

                Series secondarySeries = _analogDataSeriesMap[analogEventSeriesList[1].SeriesIndex];
                List<double> secondaryYAxisDataList = this._mapEventSnapShotAnalogFieldValueCollection[analogEventSeriesList[1].SeriesIndex];
                this.ProcessAnalogDataSeries(secondarySeries, secondaryYAxisDataList, analogEventSeriesList[1].Event.DisplayName, AxisType.Secondary);
                this.chartCntrlMain.ChartAreas[0].AxisY2.Title = analogEventSeriesList[1].Event.DisplayName;
                this.chartCntrlMain.ChartAreas[0].AxisY2.Minimum = secondaryRangeMin;
                this.chartCntrlMain.ChartAreas[0].AxisY2.Maximum = secondaryRangeMax;

                chartType = _controller.GetEventLogConstants().AnalogEventDefinitionMap[analogEventSeriesList[1].SeriesIndex].Chart.Type;
                if (chartType == ChartType.LineChart)
                {
                    secondarySeries.ChartType = SeriesChartType.Line;
                    LineChart lineChart = (LineChart)_controller.GetEventLogConstants().AnalogEventDefinitionMap[analogEventSeriesList[1].SeriesIndex].Chart;
                    secondarySeries.MarkerSize = lineChart.MarkerSize;
                    secondarySeries.MarkerStyle = this.GetMarkerStyle(lineChart.MarkerStyle);
                    secondarySeries.BorderWidth = lineChart.LineWidth;
                }
                else if (chartType == ChartType.PointChart)
                {
                    secondarySeries.ChartType = SeriesChartType.Point;
                    PointChart pointChart = (PointChart)_controller.GetEventLogConstants().AnalogEventDefinitionMap[analogEventSeriesList[1].SeriesIndex].Chart;
                    secondarySeries.MarkerSize = pointChart.MarkerSize;
                    secondarySeries.MarkerStyle = this.GetMarkerStyle(pointChart.MarkerStyle);
                }
            }
            // The cursor is a vertical segment at the current entry's timestamp spanning the
            // primary range. For example, a range of 0 to 100 gives the points (median, 0) and
            // (median, 100), drawn as one vertical step.
            if (_chartAreaMedian.HasValue)
                _cursorAnalog.Points.DataBindXY(new DateTime[] { _chartAreaMedian.Value, _chartAreaMedian.Value }, new IEnumerable[] { new double[] { primaryRangeMin, primaryRangeMax } });
           
        }

        /// <summary>
        /// Maps the log definition's marker style to the chart library's enum; any value not listed
        /// falls back to None.
        /// </summary>
        private MarkerStyle GetMarkerStyle(DefinedMarkerStyle definedMarkerStyle)
        {
            MarkerStyle retVal = MarkerStyle.None;
            switch (definedMarkerStyle)
            {
                case DefinedMarkerStyle.Circle:
                    retVal = MarkerStyle.Circle;
                    break;
                case DefinedMarkerStyle.Cross:
                    retVal = MarkerStyle.Cross;
                    break;
                case DefinedMarkerStyle.Diamond:
                    retVal = MarkerStyle.Diamond;
                    break;
                case DefinedMarkerStyle.None:
                    retVal = MarkerStyle.None;
                    break;
                case DefinedMarkerStyle.Square:
                    retVal = MarkerStyle.Square;
                    break;
                case DefinedMarkerStyle.Triangle:
                    retVal = MarkerStyle.Triangle;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Binds the window's timestamps as X and the given list as Y, so both lists must hold one
        /// value per entry; UpdateView fills them together. The axis type decides which of the
        /// analog area's two Y axes scales the series.
        /// </summary>
        private void ProcessAnalogDataSeries(Series dataSeries, List<double> yAxisDataList, string legendDisplayName, AxisType axisType)
        {
            dataSeries.YAxisType = axisType;
            dataSeries.Points.Clear();
            dataSeries.Points.DataBindXY(this._xAxisCoordinateList, new IEnumerable[] { yAxisDataList });
            LegendItem legendItem = new LegendItem();
            legendItem.Name = legendDisplayName;
            legendItem.Color = dataSeries.Color;
        }

        /// <summary>
        /// Compares the three timestamps as OLE Automation dates, in which 1.0 is one day; this is
        /// why the strip offset and width types are Days.
        /// </summary>
        private void AddVerticalStripLine()
        {
            double firstPoint = this._firstTimeStamp.ToOADate();
            double secondPoint = this._incorrectTimeStamp.ToOADate();
            double thirdPoint = this._lastTimeStamp.ToOADate();

            // When the incorrect timestamp lies strictly inside the log, the area before it is
            // gray and a black strip covers the rest. The strip reaches four days past the last
            // timestamp, so it outlasts the plotted range. For example, with first 100.0,
            // incorrect 100.5 and last 101.0, the strip starts at 100.5 and is 4.5 wide.
            if (firstPoint < secondPoint && secondPoint < thirdPoint)
            {
                StripLine digitalSL = new StripLine();
                // An interval of 0 makes this a single strip rather than a repeating one.
                digitalSL.Interval = 0;
                digitalSL.IntervalOffset = secondPoint;
                digitalSL.IntervalOffsetType = DateTimeIntervalType.Days;
                digitalSL.StripWidth = (thirdPoint + 4) - secondPoint;
                digitalSL.StripWidthType = DateTimeIntervalType.Days;
                this.chartCntrlMain.ChartAreas[1].BackColor = Color.Gray;
                digitalSL.BackColor = Color.Black;
                this.chartCntrlMain.ChartAreas[1].AxisX.StripLines.Add(digitalSL);

                StripLine analogSL = new StripLine();
                analogSL.Interval = 0;
                // The analog strip copies the digital one, so both areas shade the same span.
                analogSL.IntervalOffset = digitalSL.IntervalOffset;
                analogSL.IntervalOffsetType = DateTimeIntervalType.Days;
                analogSL.StripWidth = digitalSL.StripWidth;
                analogSL.StripWidthType = DateTimeIntervalType.Days;
                this.chartCntrlMain.ChartAreas[0].BackColor = Color.Gray;
                analogSL.BackColor = Color.Black;
                this.chartCntrlMain.ChartAreas[0].AxisX.StripLines.Add(analogSL);
            }
            else if (firstPoint == secondPoint)
            {
                this.chartCntrlMain.ChartAreas[1].BackColor = Color.Black;
                this.chartCntrlMain.ChartAreas[0].BackColor = Color.Black;
            }
            else if (thirdPoint == secondPoint)
            {
                this.chartCntrlMain.ChartAreas[1].BackColor = Color.Gray;
                this.chartCntrlMain.ChartAreas[0].BackColor = Color.Gray;
            }
        }

        /// <summary>
        /// called initially to plot all the visible events
        /// </summary>
        private void UpdateDigitalTracePoints()
        {
            // Draws every selected digital row into the digital area, stacked from the top in the
            // dictionary's enumeration order. The series keep the names they already have; the
            // single-row overload below also renames them.
            _cursorDigital.Points.Clear();
            if (this._digitalPlots.Count == 0)
            {
                return;
            }

            int maxValue = int.MinValue;
            int minValue = int.MaxValue;

            // |------------------------------------------------|
            // |  MAIN      I |                                  |
            // | LINE(UP)    N |                                  |
            // |             T |--------------------------------- |
            // |             E |   DROP(DOWN)(DUMMY) : LOWER      |
            // |             R |    Line                          |
            // |             V |                                  |
            // |             E |                                  |
            // |             L |                                  |
            // |________________-----------------------------------

            int incrementer = (2 * this._digitalPlots.Count); // increment by 2, where rowcount = 2, available space = [0, 2], rowCount = 4 space = [0, 2,  4, 6] 
            // Each row gets a band of two levels. For N rows, the first row's high level is 2N and
            // its low level 2N-1, the next row uses 2N-2 and 2N-3, and so on. With eight rows, the
            // first row is drawn at 16/15 and the last at 2/1.
            foreach (KeyValuePair<int, DigitalEvent> kvp in this._digitalPlots)
            {
                Series dataSeries = this._digitalDataSeriesMap[kvp.Value.DisplayName];
                dataSeries.Color = _plotColors[kvp.Key];
                dataSeries.Points.Clear();

                // Needs a list from SetDigitalTraces for the row's FieldID and bit. The list holds
                // one value for each entry in the window whose bit collection carried that bit.
                List<int> inputValues = this._mapEventSnapShotBitValueCollection[kvp.Value.FieldID][kvp.Value.BitPosition];
                List<int> yAxisDataList = new List<int>();

                foreach (int logicValue in inputValues)
                {
                    // Any value other than 1 is drawn at the low level.
                    int newValue = logicValue == 1 ? incrementer : incrementer - 1;
                    maxValue = Math.Max(newValue, maxValue);
                    minValue = Math.Min(newValue, minValue);

                    yAxisDataList.Add(newValue);
                }
                dataSeries.Points.DataBindXY(this._xAxisCoordinateList, new IEnumerable[] { yAxisDataList });

                LegendItem legendItem = new LegendItem();
                legendItem.Name = kvp.Value.DisplayName;
                legendItem.Color = dataSeries.Color;

                // handling the down part of step line, we are handling it by adding separated another series
                DataPointCollection points = this._digitalLowerLevelSeriesMap[kvp.Value.DisplayName].Points;
                // The baseline runs from the first to the last timestamp at the row's low level,
                // so the window must contain at least one entry.
                points.DataBindXY(new DateTime[] { _xAxisCoordinateList[0], _xAxisCoordinateList[_xAxisCoordinateList.Count - 1] }, new IEnumerable[] { new int[] { (incrementer - 1), (incrementer - 1) } });

                // Moves down to the next band for the following row.
                incrementer -= 2;

                Series previousSeriesMain = null;
                Series previousSeriesLower = null;

                #region - first remove previous series data if present -

                // Finds the series currently shown for this row by a name ending in the row
                // number, skipping the cursors. If several series match, the last one found is
                // used.
                foreach (var singleSeries in this.chartCntrlMain.Series)
                {
                    if (singleSeries.ChartArea == this.chartCntrlMain.ChartAreas[1].Name && !singleSeries.Name.Contains("Cursor"))
                    {
                        if (singleSeries.Name.EndsWith(kvp.Key.ToString()))
                        {
                            previousSeriesMain = singleSeries;
                        }
                    }
                }

                // Runs the same search for the row's lower-level series, matching the "_Lower"
                // suffix.
                foreach (var singleSeries in this.chartCntrlMain.Series)
                {
                    if (singleSeries.ChartArea == this.chartCntrlMain.ChartAreas[1].Name && !singleSeries.Name.Contains("Cursor"))
                    {
                        if (singleSeries.Name.EndsWith(kvp.Key.ToString() + "_Lower"))
                        {
                            previousSeriesLower = singleSeries;
                        }
                    }
                }

                // Removing first and then adding the row's current series swaps an old trace out
                // when the row's selection has changed. When it has not changed, the same series
                // objects are simply removed and added back.
                if (previousSeriesMain != null)
                    this.chartCntrlMain.Series.Remove(previousSeriesMain);

                if (previousSeriesLower != null)
                    this.chartCntrlMain.Series.Remove(previousSeriesLower);

                #endregion

                this.chartCntrlMain.Series.Add(dataSeries);
                this.chartCntrlMain.Series.Add(this._digitalLowerLevelSeriesMap[kvp.Value.DisplayName]);
            }

            // The axis gets one unit of margin on each side; for example, eight rows spanning 1 to
            // 16 give a Y range of 0 to 17.
            int lowerYAxis = minValue - 1;
            int higherYAxis = maxValue + 1;
            this.chartCntrlMain.ChartAreas[1].AxisY.Minimum = lowerYAxis;
            this.chartCntrlMain.ChartAreas[1].AxisY.Maximum = higherYAxis;

            // The digital cursor spans the whole padded axis.
            if (_chartAreaMedian.HasValue)
                _cursorDigital.Points.DataBindXY(new DateTime[] { _chartAreaMedian.Value, _chartAreaMedian.Value }, new IEnumerable[] { new int[] { lowerYAxis, higherYAxis } });
        }

        /// <summary>
        /// Called when one grid row changes. Like the parameterless overload it redraws every
        /// selected row, but before re-adding each row's series it renames them to "row" and
        /// "row_Lower", so a trace just chosen in a row takes over that row's name.
        /// </summary>
        private void UpdateDigitalTracePoints(int rowIndex, string digitalTraceName)
        {
            _cursorDigital.Points.Clear();
            if (this._digitalPlots.Count == 0)
            {
                return;
            }

            int maxValue = int.MinValue;
            int minValue = int.MaxValue;

            // |------------------------------------------------|
            // |  MAIN      I |                                  |
            // | LINE(UP)    N |                                  |
            // |             T |--------------------------------- |
            // |             E |   DROP(DOWN)(DUMMY) : LOWER      |
            // |             R |    Line                          |
            // |             V |                                  |
            // |             E |                                  |
            // |             L |                                  |
            // |________________-----------------------------------

            int incrementer = 2 * this._digitalPlots.Count;
            // Bands are assigned exactly as in the parameterless overload.
            foreach (KeyValuePair<int, DigitalEvent> kvp in this._digitalPlots)
            {
                Series dataSeries = this._digitalDataSeriesMap[kvp.Value.DisplayName];
                dataSeries.Color = _plotColors[kvp.Key];
                dataSeries.Points.Clear();

                List<int> inputValues = this._mapEventSnapShotBitValueCollection[kvp.Value.FieldID][kvp.Value.BitPosition];
                List<int> yAxisDataList = new List<int>();

                foreach (int logicValue in inputValues)
                {
                    int newValue = logicValue == 1 ? incrementer : incrementer - 1;
                    maxValue = Math.Max(newValue, maxValue);
                    minValue = Math.Min(newValue, minValue);

                    yAxisDataList.Add(newValue);
                }
                dataSeries.Points.DataBindXY(this._xAxisCoordinateList, new IEnumerable[] { yAxisDataList });

                LegendItem legendItem = new LegendItem();
                legendItem.Name = digitalTraceName;
                legendItem.Color = dataSeries.Color;

                // handling the down part of step line, we are handling it by adding separated another series
                DataPointCollection points = this._digitalLowerLevelSeriesMap[kvp.Value.DisplayName].Points;
                points.DataBindXY(new DateTime[] { _xAxisCoordinateList[0], _xAxisCoordinateList[_xAxisCoordinateList.Count - 1] }, new IEnumerable[] { new int[] { (incrementer - 1), (incrementer - 1) } });

                incrementer -= 2;

                Series previousSeriesMain = null;
                Series previousSeriesLower = null;

                #region - first remove previous series data if present -

                foreach (var singleSeries in this.chartCntrlMain.Series)
                {
                    if (singleSeries.ChartArea == this.chartCntrlMain.ChartAreas[1].Name && !singleSeries.Name.Contains("Cursor"))
                    {
                        if (singleSeries.Name.EndsWith(kvp.Key.ToString()))
                        {
                            previousSeriesMain = singleSeries;
                        }
                    }
                }

                foreach (var singleSeries in this.chartCntrlMain.Series)
                {
                    if (singleSeries.ChartArea == this.chartCntrlMain.ChartAreas[1].Name && !singleSeries.Name.Contains("Cursor"))
                    {
                        if (singleSeries.Name.EndsWith(kvp.Key.ToString() + "_Lower"))
                        {
                            previousSeriesLower = singleSeries;
                        }
                    }
                }

                // Old series are removed before the rename, so the renamed series never shares its
                // name with a series still in the chart.
                if (previousSeriesMain != null)
                    this.chartCntrlMain.Series.Remove(previousSeriesMain);

                if (previousSeriesLower != null)
                    this.chartCntrlMain.Series.Remove(previousSeriesLower);

                dataSeries.Name = kvp.Key.ToString();
                this.chartCntrlMain.Series.Add(dataSeries);
                this._digitalLowerLevelSeriesMap[kvp.Value.DisplayName].Name = kvp.Key.ToString() + "_Lower";
                this.chartCntrlMain.Series.Add(this._digitalLowerLevelSeriesMap[kvp.Value.DisplayName]);

                #endregion
            }

            // Uses the same one-unit padding as the parameterless overload.
            int lowerYAxis = minValue - 1;
            int higherYAxis = maxValue + 1;
            this.chartCntrlMain.ChartAreas[1].AxisY.Minimum = lowerYAxis;
            this.chartCntrlMain.ChartAreas[1].AxisY.Maximum = higherYAxis;

            if (_chartAreaMedian.HasValue)
                _cursorDigital.Points.DataBindXY(new DateTime[] { _chartAreaMedian.Value, _chartAreaMedian.Value }, new IEnumerable[] { new int[] { lowerYAxis, higherYAxis } });
        }

        /// <summary>
        /// CursorY.AxisType selects which of the analog area's two Y axes the user's vertical
        /// selection is measured on.
        /// </summary>
        private void SetZoomAxis(AxisType axisType)
        {
            chartCntrlMain.ChartAreas[0].CursorY.AxisType = axisType;
        }

        #endregion

        #region -Event handlers and delegates , overriden methods -

        // on this click swap Primary/Secondary Axis properties
        private void PrimaryYAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped the clicked item, so the other item is set to the
            // opposite. Clicking a checked Primary therefore unchecks it and switches to the
            // secondary axis, which keeps the two items mutually exclusive.
            this.secondaryYAxisToolStripMenuItem.Checked = !(sender as ToolStripMenuItem).Checked;
            if (this.secondaryYAxisToolStripMenuItem.Checked)
            {
                this.SetZoomAxis(AxisType.Secondary);
            }
            else
            {
                this.SetZoomAxis(AxisType.Primary);
            }
        }

        // on this click swap Primary/Secondary Axis properties
        private void SecondaryYAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirrors the primary handler with the two roles swapped.
            this.primaryYAxisToolStripMenuItem.Checked = !(sender as ToolStripMenuItem).Checked;
            if (this.primaryYAxisToolStripMenuItem.Checked)
            {
                this.SetZoomAxis(AxisType.Primary);
            }
            else
            {
                this.SetZoomAxis(AxisType.Secondary);
            }
        }

        private void ChartCntrlMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Only a right-click released over the analog area opens the axis menu.
                HitTestResult hitResult = this.chartCntrlMain.HitTest(e.X, e.Y);

                // Outside every area (the margins, or a release outside the chart) there is no area.
                if (hitResult.ChartArea != null && hitResult.ChartArea.Name == this.chartCntrlMain.ChartAreas[0].Name)
                {
                    // The menu's checks are set from the area's current cursor axis before the
                    // menu is shown.
                    if (this.chartCntrlMain.ChartAreas[0].CursorY.AxisType == AxisType.Primary)
                    {
                        this.primaryYAxisToolStripMenuItem.Checked = true;
                        this.secondaryYAxisToolStripMenuItem.Checked = false;
                    }
                    else
                    {
                        this.primaryYAxisToolStripMenuItem.Checked = false;
                        this.secondaryYAxisToolStripMenuItem.Checked = true;
                    }

                    this.cntxMenuAxisSelect.Show(this.chartCntrlMain, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// ItemChecked runs after the check state has already changed. A third check is undone and
        /// the handler returns without redrawing; unchecking the last checked item is undone, so
        /// one trace always stays. The handler is detached around each change it makes itself, so
        /// that change does not re-enter it.
        /// </summary>
        private void chkListAnalogTraces_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (this.chkListAnalogTraces.CheckedItems.Count == 3 && e.Item.Checked)
            {
                this.chkListAnalogTraces.ItemChecked -= new ItemCheckedEventHandler(chkListAnalogTraces_ItemChecked);
                e.Item.Checked = false;
                this.chkListAnalogTraces.ItemChecked += new ItemCheckedEventHandler(chkListAnalogTraces_ItemChecked);
                return;
            }
            else if (this.chkListAnalogTraces.CheckedItems.Count == 0 && !e.Item.Checked)
            {
                this.chkListAnalogTraces.ItemChecked -= new ItemCheckedEventHandler(chkListAnalogTraces_ItemChecked);
                e.Item.Checked = true;
                this.chkListAnalogTraces.ItemChecked += new ItemCheckedEventHandler(chkListAnalogTraces_ItemChecked);
            }
            else
            {
                this.chkListAnalogTraces.ItemChecked -= new ItemCheckedEventHandler(chkListAnalogTraces_ItemChecked);
                this.chkListAnalogTraces.Items[e.Item.Index].Checked = e.Item.Checked;
                this.chkListAnalogTraces.ItemChecked += new ItemCheckedEventHandler(chkListAnalogTraces_ItemChecked);
            }

            // The selection is rebuilt from the checked indices rather than patched, so
            // _analogPlots always matches the list's checks.
            this._analogPlots.Clear();

            // Every non-cursor series in the analog area is collected first and removed
            // afterwards, because removing from the collection inside its own foreach would break
            // the enumeration.
            List<Series> allPreviousSeries = new List<Series>();

            #region - first remove previous series data if present -

            foreach (var singleSeries in this.chartCntrlMain.Series)
            {
                if (singleSeries.ChartArea == this.chartCntrlMain.ChartAreas[0].Name && !singleSeries.Name.Contains("Cursor"))
                {
                    
                    allPreviousSeries.Add(singleSeries);
                }
            }
            foreach (var series in allPreviousSeries)
            {
                this.chartCntrlMain.Series.Remove(series);
            }
            
            #endregion

            ListView.CheckedIndexCollection checkIndices = this.chkListAnalogTraces.CheckedIndices;

            // Each checked index puts back the prebuilt series for that trace, which
            // UpdateAnalogTracesPoints then binds to the current window.
            foreach (int selectedIndex in checkIndices)
            {
                this._analogPlots[selectedIndex] = this._availableAnalogTraces[selectedIndex];
                this.chartCntrlMain.Series.Add(this._analogDataSeriesMap[selectedIndex]);
            }

            this.UpdateAnalogTracesPoints();
        }

        private void ZoomTrackBar_EditValueChanged(object sender, EventArgs e)
        {
            // The trackbar runs from 2 to 100 and sets how many entries are shown on each side of
            // the current one, up to 2 * value + 1 in total; the window is reloaded at once.
            this._offsetAroundMid = this.ztrackZoom.Value;
            this.UpdateView(true);
        }

        #endregion

        #region -IEventLogView Members  -

        /// <summary>
        /// the current cursor position not available in chart cursor,
        /// the graph will display the current cursor index from  -/+ _offsetAroundMid
        /// an event is fired by an Controller to update this Timetrace view.
        /// </summary>
        public void UpdateView(bool updateToNextEntry)
        {
            // Clears the median first; it is set again only when the current entry is strictly
            // inside the log.
            _chartAreaMedian = null;
            int startIndex = 0;
            int lastIndex = 0;
            bool hasMedianPoint = false;
            DateTime medianPoint = DateTime.MinValue;
            // The window never leaves the range 0 to MaxZeroBasedIndex. With an offset of 2 and a
            // maximum of 10: current 0 gives 0 to 2, current 10 gives 8 to 10, current 5 gives 3
            // to 7, and current 1 gives 0 to 3 because the left side shrinks to one entry.
            if (_controller.CurrentZeroBasedIndex == 0)
            {
                startIndex = 0;
                lastIndex = Math.Min(_offsetAroundMid, _controller.MaxZeroBasedIndex);
            }
            else if (_controller.CurrentZeroBasedIndex == _controller.MaxZeroBasedIndex)
            {
                lastIndex = _controller.MaxZeroBasedIndex; 
                startIndex = lastIndex - Math.Min(_offsetAroundMid, _controller.MaxZeroBasedIndex);
            }
            else
            {
                // In the middle case each side is limited separately to the entries available, so
                // near either end the window can be lopsided.
                startIndex = _controller.CurrentZeroBasedIndex - Math.Min(_offsetAroundMid, _controller.CurrentZeroBasedIndex);
                lastIndex = _controller.CurrentZeroBasedIndex + Math.Min(_offsetAroundMid, Math.Abs(_controller.MaxZeroBasedIndex - _controller.CurrentZeroBasedIndex));
                hasMedianPoint = true;
            }


            #region - fireup events based on current cursor position -

            // Entries are fetched one by one from the controller. The current entry's timestamp is
            // kept as the median only in the middle case.
            List<EventDataEntry> data = new List<EventDataEntry>();
            for (int i = startIndex; i <= lastIndex; i++)
            {
                EventDataEntry eventEntry = _controller.GetEventEntry(i);
                data.Add(eventEntry);
                if (i == _controller.CurrentZeroBasedIndex)
                {
                    if (hasMedianPoint)
                        medianPoint = eventEntry.TimeStamp;
                }
            }

            // All value lists are emptied before the new window is appended, so each holds only
            // this window's values.
            foreach (KeyValuePair<int, Dictionary<int, List<int>>> kvp in _mapEventSnapShotBitValueCollection)
            {
                foreach (KeyValuePair<int, List<int>> subKvp in kvp.Value)
                {
                    subKvp.Value.Clear();
                }
            }

            foreach (KeyValuePair<int, List<double>> kvp in _mapEventSnapShotAnalogFieldValueCollection)
            {
                kvp.Value.Clear();
            }

            this._xAxisCoordinateList.Clear();

            // Each entry appends its timestamp and, in the same pass, its bit and analog values,
            // which keeps every value list aligned by position with _xAxisCoordinateList.
            for (int i = 0; i < data.Count; i++)
            {
                EventDataEntry singleEventEntry = data[i];
                this._xAxisCoordinateList.Add(singleEventEntry.TimeStamp);

                int totalCount = 0;
                var bitCollection = singleEventEntry.ToBitCollection();
                foreach (DigitalEventBit ev in bitCollection)
                {
                    // Bits whose position is not in FieldID_BitIDMap for their field are skipped.
                    // Every bit that passes must also have a list from SetDigitalTraces, or the
                    // lookup below throws KeyNotFoundException; a field missing from
                    // FieldID_BitIDMap throws here.
                    if (!this._controller.GetEventLogConstants().FieldID_BitIDMap[ev.FieldID].ContainsKey(ev.ZeroBasedBitPosition))
                    {
                        continue;
                    }

                    totalCount++;
                    this._mapEventSnapShotBitValueCollection[ev.FieldID][ev.ZeroBasedBitPosition].Add(Convert.ToInt32(ev.BitStatus));
                }
                this._mapEventSnapShotAnalogFieldValueCollection[0].Add(singleEventEntry.AnalogField1);

                if (this._controller.GetEventLogConstants().IsAnalogField2Defined)
                {
                    this._mapEventSnapShotAnalogFieldValueCollection[1].Add(singleEventEntry.AnalogField2);
                }

                if (this._controller.GetEventLogConstants().IsAnalogField3Defined)
                {
                    this._mapEventSnapShotAnalogFieldValueCollection[2].Add(singleEventEntry.AnalogField3);
                }
            }

            // The median is stored only after the window is loaded, because both update methods
            // below read it to place the cursors.
            if (hasMedianPoint)
                _chartAreaMedian = medianPoint;
            
            // Analog traces are drawn before digital ones; both use the freshly filled lists and
            // the median set above.
            this.UpdateAnalogTracesPoints();

            this.UpdateDigitalTracePoints();

            #endregion
        }

        /// <summary>
        /// Rebuilds the clone list with one plain item per checked analog trace. Each item keeps
        /// the original index as its image index, so it shows the same swatch through the shared
        /// image list. The original list's size and location are returned alongside the clone.
        /// </summary>
        public ListView GetUpdatedAnalogTracesList(out Size size, out Point location)
        {
            this.cloneChkListAnalogTraces.Items.Clear();
            ListView.CheckedListViewItemCollection checkItems = this.chkListAnalogTraces.CheckedItems;
            this.cloneChkListAnalogTraces.SmallImageList = this.analogImageList;
            foreach (ListViewItem checkedItem in checkItems)
            {
                ListViewItem item = new ListViewItem(checkedItem.Text);
                item.ImageIndex = checkedItem.Index;
                this.cloneChkListAnalogTraces.Items.Add(item);
            }
            size = this.chkListAnalogTraces.Size;
            location = this.chkListAnalogTraces.Location;

            return this.cloneChkListAnalogTraces;
        }

        #endregion

        #region - DigitalTraces DataGridView's Delegates if any -

        /// <summary>
        /// Only the trace column (index 1) is handled; the swatch column and the header row (index
        /// -1) are ignored.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 1)
            {
                string newValue = ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                // The two maps are non-empty whenever any digital event is defined, so this check
                // only excludes the case with no digital events.
                if (this._digitalDataSeriesMap.Count > 0 && this._digitalLowerLevelSeriesMap.Count > 0)
                {
                    // A trace may appear in only one row. On a clash the cell is set back to the
                    // row's current trace; that assignment raises this handler again, which passes
                    // the check because the only match is the row itself, and then redraws
                    // unchanged.
                    foreach (KeyValuePair<int, DigitalEvent> kvp in this._digitalPlots)
                    {
                        if (string.Compare(kvp.Value.DisplayName, newValue) == 0 && kvp.Key != e.RowIndex)
                        {
                            MessageBox.Show(string.Format("'{0}' already selected.", kvp.Value.DisplayName), "Event Log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this._digitalPlots[e.RowIndex].DisplayName;
                            return;
                        }
                    }

                    ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = newValue;
                    // The row now points at the chosen event. The redraw below removes the old
                    // series named after this row and adds the new event's series under that name.
                    this._digitalPlots[e.RowIndex] = this._availableDigitalTraces[newValue];
                    this.UpdateDigitalTracePoints(e.RowIndex, newValue);
                }
            }
        }

        /// <summary>
        /// The grid reuses its combo editing control between cells, so the handler is removed
        /// before it is added to keep a single subscription.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control.GetType() == typeof(DataGridViewComboBoxEditingControl))
            {
                ComboBox cb = (ComboBox)e.Control;
                cb.SelectionChangeCommitted -= new EventHandler(cmb_SelectionChangeCommitted);
                cb.SelectionChangeCommitted += new EventHandler(cmb_SelectionChangeCommitted);
            }
        }

        /// <summary>
        /// Writes the committed drop-down choice straight into the current cell's value, which is
        /// the value dataGridView1_CellValueChanged reads.
        /// </summary>
        void cmb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.dataGridView1.CurrentCell.Value = ((DataGridViewComboBoxEditingControl)sender).EditingControlFormattedValue;
        }

        #endregion

        #region - Dispose -

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns the axis context menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region - Component Designer generated code -

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceView));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.chartCntrlMain = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ztrackZoom = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.label3 = new System.Windows.Forms.Label();
            this.cntxMenuAxisSelect = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zoomableYAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.primaryYAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.secondaryYAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.chkListAnalogTraces = new System.Windows.Forms.ListView();
            this.cloneChkListAnalogTraces = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.chartCntrlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ztrackZoom)).BeginInit();
            this.cntxMenuAxisSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // chartCntrlMain
            // 
            resources.ApplyResources(this.chartCntrlMain, "chartCntrlMain");
            chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisX.LabelStyle.Interval = 0D;
            chartArea1.AxisX.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisX.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.ScaleView.Zoomable = false;
            chartArea1.AxisY.MajorGrid.Enabled = false;
            chartArea1.AxisY2.MajorGrid.Enabled = false;
            chartArea1.BackColor = System.Drawing.Color.Black;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorY.IsUserSelectionEnabled = true;
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 85F;
            chartArea1.InnerPlotPosition.Width = 80F;
            chartArea1.InnerPlotPosition.X = 10F;
            chartArea1.InnerPlotPosition.Y = 1F;
            chartArea1.Name = "chartAreaAnalog";
            chartArea2.AlignmentStyle = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentStyles.PlotPosition;
            chartArea2.AlignWithChartArea = "chartAreaAnalog";
            chartArea2.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea2.AxisX.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea2.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisX.Title = "Time (ms)";
            chartArea2.AxisY.LabelStyle.Enabled = false;
            chartArea2.AxisY.MajorGrid.Enabled = false;
            chartArea2.AxisY.MajorTickMark.Enabled = false;
            chartArea2.BackColor = System.Drawing.Color.Black;
            chartArea2.InnerPlotPosition.Auto = false;
            chartArea2.InnerPlotPosition.Height = 85F;
            chartArea2.InnerPlotPosition.Width = 80F;
            chartArea2.InnerPlotPosition.X = 9F;
            chartArea2.InnerPlotPosition.Y = 1F;
            chartArea2.Name = "chartAreaDigital";
            this.chartCntrlMain.ChartAreas.Add(chartArea1);
            this.chartCntrlMain.ChartAreas.Add(chartArea2);
            this.chartCntrlMain.Name = "chartCntrlMain";
            this.chartCntrlMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChartCntrlMain_MouseUp);
            // 
            // ztrackZoom
            // 
            resources.ApplyResources(this.ztrackZoom, "ztrackZoom");
            this.ztrackZoom.Name = "ztrackZoom";
            this.ztrackZoom.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ztrackZoom.Properties.Maximum = 100;
            this.ztrackZoom.Properties.Minimum = 2;
            this.ztrackZoom.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.ztrackZoom.Properties.ShowValueToolTip = true;
            this.ztrackZoom.Value = 2;
            this.ztrackZoom.EditValueChanged += new System.EventHandler(this.ZoomTrackBar_EditValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cntxMenuAxisSelect
            // 
            this.cntxMenuAxisSelect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomableYAxisToolStripMenuItem});
            this.cntxMenuAxisSelect.Name = "cntxMenuAxisSelect";
            resources.ApplyResources(this.cntxMenuAxisSelect, "cntxMenuAxisSelect");
            // 
            // zoomableYAxisToolStripMenuItem
            // 
            this.zoomableYAxisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.primaryYAxisToolStripMenuItem,
            this.secondaryYAxisToolStripMenuItem});
            this.zoomableYAxisToolStripMenuItem.Name = "zoomableYAxisToolStripMenuItem";
            resources.ApplyResources(this.zoomableYAxisToolStripMenuItem, "zoomableYAxisToolStripMenuItem");
            // 
            // primaryYAxisToolStripMenuItem
            // 
            this.primaryYAxisToolStripMenuItem.Checked = true;
            this.primaryYAxisToolStripMenuItem.CheckOnClick = true;
            this.primaryYAxisToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.primaryYAxisToolStripMenuItem.Name = "primaryYAxisToolStripMenuItem";
            resources.ApplyResources(this.primaryYAxisToolStripMenuItem, "primaryYAxisToolStripMenuItem");
            this.primaryYAxisToolStripMenuItem.Click += new System.EventHandler(this.PrimaryYAxisToolStripMenuItem_Click);
            // 
            // secondaryYAxisToolStripMenuItem
            // 
            this.secondaryYAxisToolStripMenuItem.CheckOnClick = true;
            this.secondaryYAxisToolStripMenuItem.Name = "secondaryYAxisToolStripMenuItem";
            resources.ApplyResources(this.secondaryYAxisToolStripMenuItem, "secondaryYAxisToolStripMenuItem");
            this.secondaryYAxisToolStripMenuItem.Click += new System.EventHandler(this.SecondaryYAxisToolStripMenuItem_Click);
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // chkListAnalogTraces
            // 
            this.chkListAnalogTraces.AutoArrange = false;
            this.chkListAnalogTraces.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkListAnalogTraces.CheckBoxes = true;
            this.chkListAnalogTraces.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.chkListAnalogTraces.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.chkListAnalogTraces, "chkListAnalogTraces");
            this.chkListAnalogTraces.Name = "chkListAnalogTraces";
            this.chkListAnalogTraces.UseCompatibleStateImageBehavior = false;
            this.chkListAnalogTraces.View = System.Windows.Forms.View.Details;
            this.chkListAnalogTraces.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.chkListAnalogTraces_ItemChecked);
            // 
            // cloneChkListAnalogTraces
            // 
            this.cloneChkListAnalogTraces.AutoArrange = false;
            this.cloneChkListAnalogTraces.BackColor = System.Drawing.SystemColors.Window;
            this.cloneChkListAnalogTraces.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cloneChkListAnalogTraces.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4});
            this.cloneChkListAnalogTraces.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.cloneChkListAnalogTraces, "cloneChkListAnalogTraces");
            this.cloneChkListAnalogTraces.Name = "cloneChkListAnalogTraces";
            this.cloneChkListAnalogTraces.Scrollable = false;
            this.cloneChkListAnalogTraces.UseCompatibleStateImageBehavior = false;
            this.cloneChkListAnalogTraces.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column1});
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewComboBoxColumn1, "dataGridViewComboBoxColumn1");
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // TraceView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ztrackZoom);
            this.Controls.Add(this.chartCntrlMain);
            this.Controls.Add(this.chkListAnalogTraces);
            this.Controls.Add(this.cloneChkListAnalogTraces);
            this.Name = "TraceView";
            ((System.ComponentModel.ISupportInitialize)(this.chartCntrlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ztrackZoom)).EndInit();
            this.cntxMenuAxisSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Source of the event definitions, log constants and entries, and of the current and last
        /// entry indices that UpdateView builds its window around.
        /// </summary>
        private IEventLogViewController _controller;

        /// <summary>
        /// Pairs a selected analog trace with its index, so UpdateAnalogTracesPoints can take the
        /// first and second selection by position.
        /// </summary>
        private class SeriesIndexWrapper
        {
            public int SeriesIndex
            {
                get;
                set;
            }

            public AnalogEvent Event
            {
                get;
                set;
            }
        }

        private IContainer components;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartCntrlMain;
        private DevExpress.XtraEditors.ZoomTrackBarControl ztrackZoom;
        private Label label3;
        private ContextMenuStrip cntxMenuAxisSelect;
        private ToolStripMenuItem zoomableYAxisToolStripMenuItem;
        private ToolStripMenuItem primaryYAxisToolStripMenuItem;
        private ToolStripMenuItem secondaryYAxisToolStripMenuItem;
        private ColumnHeader columnHeader2;
        private System.Windows.Forms.ListView chkListAnalogTraces;
        /// <summary>
        /// A copy of the analog list without check boxes, filled and returned by
        /// GetUpdatedAnalogTracesList.
        /// </summary>
        private ListView cloneChkListAnalogTraces;
        private ColumnHeader columnHeader4;
        private DataGridView dataGridView1;
        private DataGridViewImageColumn Column2;
        private DataGridViewComboBoxColumn Column1;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;

        /// <summary>
        /// Swatch images: analogImageList holds one per analog event, by list index;
        /// digitalImageList holds one per grid row, for the first eight digital events.
        /// </summary>
        private ImageList analogImageList = new ImageList();
        private ImageList digitalImageList = new ImageList();
        private ImageList digitalImagelist_new = new ImageList();
    }
}
