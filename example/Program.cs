/*
 * Runs one library job per command, with data from SampleData. It can export a data log or
 * configuration to CSV, or show the event log trace, the filter control, the splash screen, the
 * actuator login form or the firmware details. Windowed jobs run their control in a plain form
 * until it closes. The exit code is 0 on success, 1 when login is refused and 2 for an unknown
 * command.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using Dorrero.InsightII.DataClient;
using Dorrero.InsightII.DataClient.DataLoggers.EventLogger;
using Dorrero.InsightII.EventLogControls;
using Dorrero.InsightII.EventLogControls.Components;
using Dorrero.InsightII.FirmwareManager;
using Dorrero.InsightII.Interfaces;
using Dorrero.InsightII.PresentationLayer.InsightIIApp;
using Dorrero.InsightII.PresentationLayer.InsightIIApp.SplashScreen;
using Dorrero.InsightII.Utilities;
using Stubs;
using Dorrero.InsightII.PresentationLayer.UIController;

namespace Example
{
    /// <summary>
    /// Plays the host program's part for each job of the libraries: one command a job.
    /// </summary>
    public static class Program
    {
        private const string USAGE = "usage: Example export-log FILE | export-config FILE | trace [INDEX] | filter | splash"
            + " | login SERIAL USER_LEVEL OPERATOR_PASSWORD ENGINEER_PASSWORD EXPERT_PASSWORD"
            + " | firmware FILE_NAME ACTUATOR_TYPE BUILD VERSION HEADER_DATE [--preview] [--bitmap FILE]";

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs and other
        /// COM-based features.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // With no arguments the command is empty and falls through to the usage text.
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
                    // With no INDEX the selection starts midway, for example at index 10 when
                    // there are 21 entries; the null view means no view is notified.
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
                case "splash":
                    SplashForm splash = new SplashForm();
                    splash.SetFade = true;
                    splash.ShowSplashScreen();
                    foreach (string text in new[] { "Reading settings", "Looking for actuators", "Ready" })
                    {
                        // Each ticker text follows a two-second wait, and one more wait comes
                        // before closing, so the screen stays up about eight seconds.
                        Thread.Sleep(2000);
                        splash.UpdateTicker(text);
                        Console.WriteLine(text);
                    }
                    Thread.Sleep(2000);
                    splash.CloseSplashScreen();
                    // Polls until the form is disposed, so the program does not end while the
                    // splash is still closing.
                    while (!splash.IsDisposed)
                    {
                        Thread.Sleep(100);
                    }
                    Console.WriteLine("Splash closed");
                    return 0;
                case "login":
                    // USER_LEVEL is an enum name such as Product_Engineer, not its description;
                    // Enum.Parse is case-sensitive here and throws on an unknown name.
                    GlobalConstants.CURRENT_USER_LOGIN_LEVEL = (LoginLevel)Enum.Parse(typeof(LoginLevel), args[2]);
                    Dictionary<LoginLevel, string> passwords = new Dictionary<LoginLevel, string>();
                    passwords[LoginLevel.Operator] = args[3];
                    passwords[LoginLevel.Product_Engineer] = args[4];
                    passwords[LoginLevel.Dorrero_Expert] = args[5];
                    // Set before the form is built, so any login routed through
                    // UIControllerSingleton.LoginToActuator reaches this connection, which holds
                    // the given passwords.
                    UIControllerSingleton.Instance.ActuatorConnection = new ActuatorStandIn(passwords);
                    ActuatorLoginFormNew login = new ActuatorLoginFormNew(args[1]);
                    login.ShowDialog();
                    Console.WriteLine(login.IsAuthenticated ? "Authenticated as " + login.ChosenLoginLevel : "Not authenticated");
                    return login.IsAuthenticated ? 0 : 1;
                case "firmware":
                    FirmwareDetailsControl details = new FirmwareDetailsControl(new FirmwareDetails { Filename = args[1], DeviceType = args[2], BuildNumber = args[3], FirmwareVersion = args[4], DateOfHeader = args[5] });
                    ShowInWindow("Firmware Details", details, delegate
                    {
                        // Index 0 is the command itself, so a result above 0 means the flag was
                        // given; the file name is the next argument.
                        int bitmap = Array.IndexOf(args, "--bitmap");
                        if (bitmap > 0)
                        {
                            // PaperSize is in hundredths of an inch: 827 by 1169 is 8.27 by 11.69
                            // inches.
                            PageSettings a4 = new PageSettings { PaperSize = new PaperSize("A4", 827, 1169), Landscape = false };
                            details.GetPrintableBitmap(a4).Save(args[bitmap + 1], ImageFormat.Png);
                            Console.WriteLine("Bitmap written to " + args[bitmap + 1]);
                        }
                        if (Array.IndexOf(args, "--preview") > 0)
                        {
                            details.Print();
                        }
                    });
                    return 0;
                default:
                    Console.Error.WriteLine(USAGE);
                    return 2;
            }
        }

        private static void ShowInWindow(string title, Control control, EventHandler shown = null)
        {
            // ClientSize is taken before docking, so the window opens at the control's own size,
            // and Fill then keeps the control sized to the window.
            Form form = new Form { Text = title, ClientSize = control.Size };
            // Adding a null handler does nothing, so commands without a shown action need no
            // check.
            form.Shown += shown;
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            // Blocks until the form closes, so Main returns only after the window is shut.
            Application.Run(form);
        }
    }
}
