/*
 * Builds trace views on the sample event log and reads their chart series, strip lines, lists and
 * grid through WinForms.Get to check what is plotted. It also checks the filter control, the
 * reader's byte decoding and the controller's event search. View gives each test a fresh
 * controller moved to the wanted entry, then a TraceView over it. Times turns entry indexes into
 * expected X values using the same shared reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Dorrero.InsightII.DataClient;
using Dorrero.InsightII.DataClient.DataLoggers.EventLogger;
using Dorrero.InsightII.DataClient.Models.DataLoggers.EventlogViewer;
using Dorrero.InsightII.EventLogControls;
using Dorrero.InsightII.EventLogControls.Components;
using Dorrero.InsightII.Interfaces;
using Dorrero.InsightII.Utilities;
using Example;
using Xunit;

namespace Tests
{
    public class EventLogTests
    {
        /// <summary>
        /// Parsed once and shared. View uses it unless other metadata is given, and Times reads
        /// expected X values from the same entries, so both sides of each comparison come from one
        /// parse.
        /// </summary>
        private static readonly EventLogReader Reader = new EventLogReader(SampleData.DataLog(), SampleData.EventLogMetaData());

        /// <summary>
        /// A trace view of the sample event log at the index, joined as the example joins it.
        /// </summary>
        private static TraceView View(int index, EventLogMetaData metaData = null)
        {
            EventLogReader reader = metaData == null ? Reader : new EventLogReader(SampleData.DataLog(), metaData);
            EventLogViewController controller = new EventLogViewController(reader);
            // The controller is put on the entry before the view is built, because the view plots
            // the window around the controller's current entry.
            controller.UpdateZeroBasedIndex(index, null);
            return new TraceView(controller, reader.Entries[10].TimeStamp, reader.Entries[29].TimeStamp, reader.Entries[0].TimeStamp);
        }

        private static Chart ChartOf(TraceView view)
        {
            return WinForms.Get<Chart>(view, "chartCntrlMain");
        }

        private static Series SeriesNamed(TraceView view, string name)
        {
            return ChartOf(view).Series.FirstOrDefault(s => s.Name == name);
        }

        /// <summary>
        /// Chart X values are OLE Automation dates, so entries are compared as ToOADate doubles.
        /// Times(15, 15) gives the two equal X values of the vertical cursor line.
        /// </summary>
        private static double[] Times(params int[] entries)
        {
            return entries.Select(i => Reader.Entries[i].TimeStamp.ToOADate()).ToArray();
        }

        private static double[] Y(Series series)
        {
            return series.Points.Select(p => p.YValues[0]).ToArray();
        }

        private static ListView AnalogList(TraceView view)
        {
            return WinForms.Get<ListView>(view, "chkListAnalogTraces");
        }

        [Fact]
        public void TraceView_PlotsTheWindowAroundTheCurrentEntry()
        {
            TraceView view = View(15);
            Chart chart = ChartOf(view);

            Series position = SeriesNamed(view, "Position");
            // With no zoom the window is two entries each side, so entry 15 shows entries 13
            // through 17.
            Assert.Equal(Times(13, 14, 15, 16, 17), position.Points.Select(p => p.XValue));
            Assert.Equal(new double[] { 45, 34, 24, 15, 9 }, Y(position));
            Assert.Equal(new[] { 0.0, 100.0 }, new[] { chart.ChartAreas[0].AxisY.Minimum, chart.ChartAreas[0].AxisY.Maximum });
            Assert.Equal(Times(15, 15), SeriesNamed(view, "CursorAnalog").Points.Select(p => p.XValue));

            // Row 0 (Open Limit, bit 0) steps between 16 and 15, its dashed low level at 15; row 7 at 1.
            Assert.Equal(new double[] { 16, 16, 15, 15, 15 }, Y(SeriesNamed(view, "0")));
            Assert.Equal(new double[] { 15, 15 }, Y(SeriesNamed(view, "0_Lower")));
            Assert.Equal(new double[] { 1, 1 }, Y(SeriesNamed(view, "7_Lower")));
            Assert.Equal(Color(System.Drawing.Color.Gold), Color(SeriesNamed(view, "0").Color));

            // The digital area carries exactly one strip line, offset at entry 10's time, and the
            // analog area also carries one.
            StripLine strip = chart.ChartAreas[1].AxisX.StripLines.Single();
            Assert.Equal(Times(10)[0], strip.IntervalOffset);
            Assert.Equal(System.Drawing.Color.Gray, chart.ChartAreas[1].BackColor);
            Assert.Single(chart.ChartAreas[0].AxisX.StripLines);
        }

        /// <summary>
        /// Color equality also compares whether and how a colour is named, so colours are compared
        /// as ARGB ints to compare the value alone.
        /// </summary>
        private static int Color(System.Drawing.Color color)
        {
            return color.ToArgb();
        }

        /// <summary>
        /// The two entries each side are cut at the log's ends, not shifted. Index 0 shows entries
        /// 0 to 2, index 1 shows 0 to 3 and index 29 shows 27 to 29. Of these, only index 1 gives
        /// the digital cursor its two points.
        /// </summary>
        [Theory]
        [InlineData(0, new[] { 0, 1, 2 }, false)]
        [InlineData(1, new[] { 0, 1, 2, 3 }, true)]
        [InlineData(29, new[] { 27, 28, 29 }, false)]
        public void TraceView_WindowIsClampedAtTheEnds(int index, int[] shown, bool hasCursor)
        {
            TraceView view = View(index);

            Assert.Equal(Times(shown), SeriesNamed(view, "Position").Points.Select(p => p.XValue));
            Assert.Equal(hasCursor, SeriesNamed(view, "CursorDigital").Points.Count == 2);
        }

        [Fact]
        public void TraceView_ZoomBarSetsTheEntriesEachSide()
        {
            TraceView view = View(15);

            // A zoom value of 5 means five entries each side. Around entry 15 that is 10 through
            // 20, eleven points, and digital row 3 also gets one point per entry.
            WinForms.Get<DevExpress.XtraEditors.ZoomTrackBarControl>(view, "ztrackZoom").Value = 5;

            Assert.Equal(Times(Enumerable.Range(10, 11).ToArray()), SeriesNamed(view, "Position").Points.Select(p => p.XValue));
            Assert.Equal(11, SeriesNamed(view, "3").Points.Count);
        }

        [Fact]
        public void TraceView_KeepsOneOrTwoAnalogTracesChecked()
        {
            EventLogMetaData metaData = SampleData.EventLogMetaData();
            // A third analog definition, on the index field with a range maximum of 30, gives the
            // list three items, so the limit of two checked traces can be reached.
            metaData.AnalogEventDefinitionMap[2] = new AnalogEvent { DisplayName = "Index", ID = "Index", FieldID = DataLoggerConstants.FIELD_INDEX, RangeMaxValue = 30, Chart = new LineChart() };
            TraceView view = View(15, metaData);
            ListView list = AnalogList(view);

            // Checking Demand beside the default trace puts it on the secondary Y axis as a point
            // chart, and that axis is scaled to a maximum of 120.
            list.Items[1].Checked = true;
            Series demand = SeriesNamed(view, "Demand");
            Assert.Equal(AxisType.Secondary, demand.YAxisType);
            Assert.Equal(SeriesChartType.Point, demand.ChartType);
            Assert.Equal(120, ChartOf(view).ChartAreas[0].AxisY2.Maximum);

            // A third check is undone at once and adds no Index series.
            list.Items[2].Checked = true;
            Assert.False(list.Items[2].Checked);
            Assert.Null(SeriesNamed(view, "Index"));

            // Unchecking both traces leaves Demand checked again, so one stays. As the only analog
            // trace, cursor series aside, it moves back to the primary axis.
            list.Items[0].Checked = false;
            list.Items[1].Checked = false;
            Assert.True(list.Items[1].Checked);
            Assert.Equal(new[] { "Demand" }, ChartOf(view).Series.Where(s => s.ChartArea == "chartAreaAnalog" && !s.Name.StartsWith("Cursor")).Select(s => s.Name));
            Assert.Equal(AxisType.Primary, demand.YAxisType);
        }

        [Fact]
        public void TraceView_UpdatedAnalogTracesListHoldsOnlyTheCheckedTraces()
        {
            TraceView view = View(15);
            AnalogList(view).Items[1].Checked = true;
            AnalogList(view).Items[0].Checked = false;

            System.Drawing.Size size;
            System.Drawing.Point location;
            // Only checked traces go into the returned list. Here that is Demand alone, with item
            // text "Demand Pos" and image index 1, and the size out value matches the view's own
            // analog list.
            ListView list = view.GetUpdatedAnalogTracesList(out size, out location);

            Assert.Equal(new[] { "Demand Pos" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(1, list.Items[0].ImageIndex);
            Assert.Equal(AnalogList(view).Size, size);
        }

        [Fact]
        public void TraceView_DigitalRowFollowsTheChosenEvent()
        {
            TraceView view = View(12);
            DataGridView grid = WinForms.Get<DataGridView>(view, "dataGridView1");

            // Setting row 2's event cell through the grid rebinds that digital row to Power Loss
            // and gives it the colour Aqua.
            grid.Rows[2].Cells[1].Value = "Power Loss";

            // Power Loss is bit 8, set at entry 12 only; row 2 plots at 12 (high) and 11 (low).
            Assert.Equal(new double[] { 11, 11, 12, 11, 11 }, Y(SeriesNamed(view, "2")));
            Assert.Equal(Color(System.Drawing.Color.Aqua), Color(SeriesNamed(view, "2").Color));
            // Choosing an event changes a row's levels but not its place. Each row's low level
            // stays at 15 - 2 * row, so row 0 is at 15, row 3 at 9 and row 7 at 1.
            for (int row = 0; row < 8; row++)
            {
                Assert.Equal(new double[] { 15 - 2 * row, 15 - 2 * row }, Y(SeriesNamed(view, row + "_Lower")));
            }

            // Open Limit is already on row 0. Choosing it for row 3 raises one dialog captioned
            // Event Log, and row 3 keeps Closing.
            List<string> dialogs = WinForms.CloseDialogs(delegate { grid.Rows[3].Cells[1].Value = "Open Limit"; });
            Assert.Equal(new[] { "Event Log" }, dialogs);
            Assert.Equal("Closing", grid.Rows[3].Cells[1].Value);
        }

        [Fact]
        public void TraceView_AxisMenuChoosesTheZoomedYAxis()
        {
            TraceView view = View(15);

            // Each menu item sets which Y axis the analog area's cursor works on and unchecks the
            // other item.
            WinForms.Get<ToolStripMenuItem>(view, "secondaryYAxisToolStripMenuItem").PerformClick();
            Assert.Equal(AxisType.Secondary, ChartOf(view).ChartAreas[0].CursorY.AxisType);
            Assert.False(WinForms.Get<ToolStripMenuItem>(view, "primaryYAxisToolStripMenuItem").Checked);

            WinForms.Get<ToolStripMenuItem>(view, "primaryYAxisToolStripMenuItem").PerformClick();
            Assert.Equal(AxisType.Primary, ChartOf(view).ChartAreas[0].CursorY.AxisType);

            // A right button released outside the chart hits no area and opens no menu.
            typeof(TraceView).GetMethod("ChartCntrlMain_MouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(view, new object[] { ChartOf(view), new MouseEventArgs(MouseButtons.Right, 1, -5, -5, 0) });
            Assert.False(WinForms.Get<ContextMenuStrip>(view, "cntxMenuAxisSelect").Visible);
        }

        [Fact]
        public void FilterControl_ClearFilterUnchecksEveryItem()
        {
            FilterControl filter = new FilterControl { Visible = true };
            filter.FilterCheckListBox.Items.AddRange(new object[] { "Open Limit", "Close Limit", "Power Loss" });
            // The clear button follows the check state. It is disabled with nothing checked,
            // enabled once items 0 and 2 are checked, and disabled again after the click empties
            // CheckedItems.
            Assert.False(filter.ClearFilterButton.Enabled);

            filter.FilterCheckListBox.SetItemChecked(0, true);
            filter.FilterCheckListBox.SetItemChecked(2, true);
            Assert.True(filter.ClearFilterButton.Enabled);

            filter.ClearFilterButton.PerformClick();
            Assert.Empty(filter.FilterCheckListBox.CheckedItems);
            Assert.False(filter.ClearFilterButton.Enabled);
        }

        [Fact]
        public void EventLogReader_DecodesTimeAnalogValuesAndBits()
        {
            DataLogModule module = new DataLogModule { ID = EventLogReader.EVENT_LOG_MODULE_ID };
            module.DataBlocks.Add(new DataBlock { ID = DataLoggerConstants.FIELD_TIME_STAMP, RowDataList = { new byte[] { 0, 0, 1, 0 } } });
            module.DataBlocks.Add(new DataBlock { ID = DataLoggerConstants.FIELD_POSITION, RowDataList = { new byte[] { 0x01, 0x02 } } });
            module.DataBlocks.Add(new DataBlock { ID = DataLoggerConstants.FIELD_EVENT_DATA, RowDataList = { new byte[] { 0x01, 0x82 } } });
            DataLoggerDataProvider log = new DataLoggerDataProvider();
            // A module with another ID comes first, so the reader has to find the event log module
            // by its ID rather than by its position.
            log.DataLogModules.Add(new DataLogModule { ID = 6 });
            log.DataLogModules.Add(module);
            EventLogMetaData metaData = new EventLogMetaData { SetTime = SampleData.SetTime, TimePerTick = TimeSpan.FromMilliseconds(10) };
            metaData.AnalogEventDefinitionMap[0] = new AnalogEvent { FieldID = DataLoggerConstants.FIELD_POSITION };
            metaData.FieldID_BitIDMap[DataLoggerConstants.FIELD_EVENT_DATA] = new Dictionary<int, DigitalEvent>();

            EventDataEntry entry = new EventLogReader(log, metaData).Entries.Single();

            // Bytes are read big-endian. The time stamp 0,0,1,0 is 256 ticks, and 256 × 10 ms is
            // 2.56 s after SetTime.
            Assert.Equal(SampleData.SetTime.AddSeconds(2.56), entry.TimeStamp);
            // Position bytes 0x01 0x02 give 0x0102 = 258 in analog field 1. Fields 2 and 3 have no
            // definition and stay 0.
            Assert.Equal(new double[] { 258, 0, 0 }, new[] { entry.AnalogField1, entry.AnalogField2, entry.AnalogField3 });
            // Event data 0x0182 is binary 1 1000 0010, so bits 1, 7 and 8 are set. The field still
            // yields 16 bit entries even though its bit map is empty.
            Assert.Equal(new[] { 1, 7, 8 }, entry.ToBitCollection().Where(b => b.BitStatus).Select(b => b.ZeroBasedBitPosition));
            Assert.Equal(16, entry.ToBitCollection().Count(b => b.FieldID == DataLoggerConstants.FIELD_EVENT_DATA));
        }

        [Fact]
        public void Controller_SearchesForTheNextAndFormerEntryWithTheBitSet()
        {
            EventLogViewController controller = new EventLogViewController(Reader);
            DigitalEvent powerLoss = controller.DefinedDigitalEvents[8];
            DigitalEvent torqueTrip = controller.DefinedDigitalEvents[9];

            // The search excludes the start entry. Power Loss, set only at entry 12, is found
            // forward from 0 and backward from 20, but not from 12 in either direction. Torque
            // Trip searched from 7 is found at 14 forward and at 0 backward.
            Assert.Same(Reader.Entries[12], controller.GetEventEntry(powerLoss, true, 0));
            Assert.Same(Reader.Entries[12], controller.GetEventEntry(powerLoss, false, 20));
            Assert.Null(controller.GetEventEntry(powerLoss, true, 12));
            Assert.Null(controller.GetEventEntry(powerLoss, false, 12));
            Assert.Same(Reader.Entries[14], controller.GetEventEntry(torqueTrip, true, 7));
            Assert.Same(Reader.Entries[0], controller.GetEventEntry(torqueTrip, false, 7));
        }
    }
}
