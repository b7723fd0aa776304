using System;
using System.Collections.ObjectModel;
using Dorrero.InsightII.DataClient;
using Dorrero.InsightII.PresentationLayer.UIController;

namespace Example
{
    /// <summary>
    /// Plays the host program's part for each job of the libraries: one command a job.
    /// </summary>
    public static class Program
    {
        private const string USAGE = "usage: Example export-log FILE | export-config FILE";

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
                default:
                    Console.Error.WriteLine(USAGE);
                    return 2;
            }
        }
    }
}
