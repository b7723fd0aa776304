// Stand-in for the DevExpress printing system (not served by any registry here): a link renders a
// control onto one page of the chosen paper and orientation, fitted to the page when asked, and the
// printing system writes that page as an image.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public enum PrintingSystemCommand
    {
        FitToPage
    }

    /// <summary>
    /// Holds the page that a link created.
    /// </summary>
    public class PrintingSystem : IDisposable
    {
        public bool FitToPage { get; private set; }
        public Bitmap Page { get; set; }

        public void ExecCommand(PrintingSystemCommand command)
        {
            if (command == PrintingSystemCommand.FitToPage)
            {
                FitToPage = true;
            }
        }

        public void ExportToImage(Stream stream, ImageFormat format)
        {
            Page.Save(stream, format);
        }

        public void Dispose()
        {
            if (Page != null)
            {
                Page.Dispose();
            }
        }
    }

    /// <summary>
    /// Prints a control on one page of PaperName (A3, A4, A5, Letter or Legal), 100 pixels an inch.
    /// </summary>
    public class PrintableComponentLink : IDisposable
    {
        private const int Margin = 50;

        public PrintingSystem PrintingSystem { get; set; }
        public object Component { get; set; }
        public string PaperName { get; set; }
        public bool Landscape { get; set; }

        public void CreateDocument()
        {
            Size paper = PaperSize(PaperName);
            Bitmap page = Landscape ? new Bitmap(paper.Height, paper.Width) : new Bitmap(paper.Width, paper.Height);
            Control control = (Control)Component;
            using (Bitmap picture = new Bitmap(control.Width, control.Height))
            using (Graphics g = Graphics.FromImage(page))
            {
                control.DrawToBitmap(picture, new Rectangle(0, 0, picture.Width, picture.Height));
                g.Clear(Color.White);
                float scale = 1;
                if (PrintingSystem.FitToPage)
                {
                    scale = Math.Min((page.Width - 2f * Margin) / picture.Width, (page.Height - 2f * Margin) / picture.Height);
                }
                g.DrawImage(picture, Margin, Margin, picture.Width * scale, picture.Height * scale);
            }
            PrintingSystem.Page = page;
        }

        public void Dispose()
        {
            // The page belongs to the printing system, which disposes it.
        }

        private static Size PaperSize(string paperName)
        {
            switch (paperName)
            {
                case "A3":
                    return new Size(1169, 1654);
                case "A5":
                    return new Size(583, 827);
                case "Letter":
                    return new Size(850, 1100);
                case "Legal":
                    return new Size(850, 1400);
                default:
                    return new Size(827, 1169);
            }
        }
    }
}
