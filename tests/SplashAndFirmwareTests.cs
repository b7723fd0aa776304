/*
 * Tests drive a splash form and a firmware-details control through their public members, and
 * through private fields and the private ticker handler by reflection. Each firmware test builds
 * its control with Details(), which shows it in a new form, and disposes that form when it ends.
 * Asynchronous splash behaviour is checked by polling with WaitFor rather than by fixed sleeps.
 * Open windows are found through Application.OpenForms, so every form a test opens must be
 * disposed before the next test looks for its own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using Dorrero.InsightII.FirmwareManager;
using Dorrero.InsightII.PresentationLayer.InsightIIApp;
using Dorrero.InsightII.PresentationLayer.InsightIIApp.SplashScreen;
using Dorrero.InsightII.Utilities;
using Xunit;

namespace Tests
{
    public class SplashAndFirmwareTests
    {
        /// <summary>
        /// Polls every 50 ms for about 5 seconds, then checks the condition once more, so a
        /// condition met just as time runs out still passes; returns false on timeout.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 5000)
            {
                Thread.Sleep(50);
            }
            return condition();
        }

        [Fact]
        public void Splash_FadesInTakesTickerTextsAndFadesOut()
        {
            SplashForm splash = new SplashForm();
            // With fading on, the form starts fully transparent, and showing it must raise its
            // opacity to 1.
            splash.SetFade = true;
            Assert.Equal(0, splash.Opacity);

            splash.ShowSplashScreen();
            // Fade-in runs after the call returns, so the test waits for the handle and full
            // opacity.
            Assert.True(WaitFor(delegate { return splash.IsHandleCreated && splash.Opacity >= 1; }));
            splash.UpdateTicker("Looking for actuators");
            Assert.Equal("Looking for actuators", WinForms.Get<Label>(splash, "lblTicker").Text);
            Assert.Equal("Copyright © Dorrero 2026", WinForms.Get<Label>(splash, "lblCopyright").Text);

            splash.CloseSplashScreen();
            // Closing also finishes later, so the test passes only once the form is disposed.
            Assert.True(WaitFor(delegate { return splash.IsDisposed; }));
        }

        [Fact]
        public void Splash_TickerShowsAsManyDashesAsItsCount()
        {
            SplashForm splash = new SplashForm();
            // Ticker_Tick is private, so it is fetched by reflection and called with a null
            // sender, as a timer tick would be.
            MethodInfo tick = typeof(SplashForm).GetMethod("Ticker_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
            List<int> lengths = new List<int>();
            for (int i = 0; i < 11; i++)
            {
                tick.Invoke(splash, new object[] { null, EventArgs.Empty });
                lengths.Add(WinForms.Get<Label>(splash, "lblTicker").Text.Length);
            }

            // The label grows by one dash per tick up to 9, is empty on the tenth tick and
            // restarts at one on the eleventh.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 0, 1 }, lengths);
            splash.Dispose();
        }

        /// <summary>
        /// The control in a shown window, as the example shows it.
        /// </summary>
        private static FirmwareDetailsControl Details()
        {
            FirmwareDetailsControl details = new FirmwareDetailsControl(new FirmwareDetails { Filename = "IQ3_v2.bin", DeviceType = "IQ3", BuildNumber = "1234", FirmwareVersion = "2.01", DateOfHeader = "2026-11-30" });
            // The window's client area matches the control, so docking with Fill keeps the
            // control's size, which the print test compares with the preview image.
            Form window = new Form { ClientSize = details.Size };
            details.Dock = DockStyle.Fill;
            window.Controls.Add(details);
            window.Show();
            return details;
        }

        [Fact]
        public void FirmwareDetails_ShowsTheDetailsInTheirRows()
        {
            VGridControl grid = WinForms.Get<VGridControl>(Details(), "vGridFirmwaredetails");

            Assert.Equal(new object[] { "IQ3_v2.bin", "IQ3", "1234", "2.01", "2026-11-30" },
                new[] { "editorRowFileName", "editorRowActuatorType", "editorRowBuildNumber", "editorRowFirmwareVersion", "editorRowDateOfHeader" }.Select(name => grid.Rows[name].Properties.Value));
            Assert.Equal("Firmware Details", grid.Rows["categoryRowFirmwareDetails"].Properties.Caption);
            Assert.Equal(GlobalConstants.CAT_BACKCOLOR, grid.Appearance.Category.BackColor);
        }

        [Fact]
        public void FirmwareDetails_PrintOpensThePreview()
        {
            FirmwareDetailsControl details = Details();

            details.Print();

            // Single throws unless exactly one preview is open, which is why the test disposes it
            // afterwards.
            Form preview = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Print Preview");
            Assert.Equal(details.Size, preview.Controls.OfType<PictureBox>().Single().Image.Size);
            preview.Dispose();
            details.FindForm().Dispose();
        }

        [Theory]
        [InlineData(false, 827, 1169)]
        [InlineData(true, 1169, 827)]
        public void FirmwareDetails_PrintableBitmapIsAPageOfTheGrid(bool landscape, int width, int height)
        {
            // The paper is 827 by 1169 hundredths of an inch; in landscape the expected bitmap
            // swaps these sides.
            PageSettings page = new PageSettings { PaperSize = new PaperSize("A4", 827, 1169), Landscape = landscape };

            FirmwareDetailsControl details = Details();
            using (Bitmap bitmap = details.GetPrintableBitmap(page))
            {
                Assert.Equal(new Size(width, height), bitmap.Size);
                // The point (60, 60) should fall in the category row, whose blue must exceed its
                // red by more than 80.
                Color category = bitmap.GetPixel(60, 60);
                Assert.True(category.B > category.R + 80, category.ToString());
                // The mask drops alpha and each channel's low four bits, so a near-white corner
                // such as 0xFFFAFBFE still matches white.
                Assert.Equal(Color.White.ToArgb() & 0xF0F0F0, bitmap.GetPixel(width - 10, height - 10).ToArgb() & 0xF0F0F0);
            }
            details.FindForm().Dispose();
        }
    }
}
