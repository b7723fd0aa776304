using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Dorrero.InsightII.DataClient;
using Dorrero.InsightII.DataClient.DataLoggers.EventLogger;
using Dorrero.InsightII.EventLogControls;
using Dorrero.InsightII.EventLogControls.Components;
using Dorrero.InsightII.PresentationLayer.UIController;

namespace Example
{
    /// <summary>
    /// Plays the host program's part for each job of the libraries: one command a job.
    /// </summary>
    public static class Program
    {
        private const string USAGE = "usage: Example export-log FILE | export-config FILE | trace [INDEX] | filter";

        [STAThread]
        public static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : string.Empty;
            switch (command)
            {
                case "export-log":
                    AssetDataLoggerInfo asset = new AssetDataLoggerInfo { DataLoggers = SampleData.DataLog() };
                    ExportCSV.ExportDataLog(new ReadOnlyCollection<AssetDataLoggerInfo>(new[] { asset }), args[1]);
                    Console.WriteLine("Data log written to " + args[1]);
                    return 0;
                case "export-config":
                    ExportCSV.ExportConfiguration(SampleData.Configuration(), args[1]);
                    Console.WriteLine("Configuration written to " + args[1]);
                    return 0;
                case "trace":
                    EventLogReader reader = new EventLogReader(SampleData.DataLog(), SampleData.EventLogMetaData());
                    EventLogViewController controller = new EventLogViewController(reader);
                    controller.UpdateZeroBasedIndex(args.Length > 1 ? int.Parse(args[1]) : controller.MaxZeroBasedIndex / 2, null);
                    // The device clock was set at entry 10: the entries before it are shown on gray.
                    ShowInWindow("Event Log", new TraceView(controller, reader.Entries[10].TimeStamp, reader.Entries[controller.MaxZeroBasedIndex].TimeStamp, reader.Entries[0].TimeStamp));
                    return 0;
                case "filter":
                    FilterControl filter = new FilterControl();
                    filter.FilterCheckListBox.Items.AddRange(new object[] { "Open Limit", "Close Limit", "Motor Running", "Power Loss" });
                    filter.Visible = true;
                    ShowInWindow("Event Filter", filter);
                    return 0;
                default:
                    Console.Error.WriteLine(USAGE);
                    return 2;
            }
        }

        private static void ShowInWindow(string title, Control control)
        {
            Form form = new Form { Text = title, ClientSize = control.Size };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            Application.Run(form);
        }
    }
}
