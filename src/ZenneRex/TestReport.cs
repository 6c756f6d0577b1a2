using System;
using System.Drawing;
using System.Drawing.Printing;

namespace ZenneRex
{
    /// <summary>
    /// Prints the test report text on the default printer, wrapping long lines and continuing onto further pages
    /// </summary>
    public class TestReport : PrintDocument
    {
        public Font PrinterFont;
        public string TextToPrint;
        private int gPosition;

        public TestReport() { }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            gPosition = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            int lChars;
            int lLines;
            string lRemaining = TextToPrint.Substring(gPosition);

            // Lay out in points, as the font; the margins are in hundredths of an inch
            e.Graphics.PageUnit = GraphicsUnit.Point;
            RectangleF lBounds = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
            SizeF lArea = new SizeF(lBounds.Width, lBounds.Height - PrinterFont.GetHeight(e.Graphics));

            // How much of the remaining text fits on this page, wrapped at words
            e.Graphics.MeasureString(lRemaining, PrinterFont, lArea, StringFormat.GenericTypographic, out lChars, out lLines);
            e.Graphics.DrawString(lRemaining.Substring(0, lChars), PrinterFont, Brushes.Black, lBounds, StringFormat.GenericTypographic);

            gPosition += lChars;
            e.HasMorePages = gPosition < TextToPrint.Length;
        }
    }
}
