/*
 * Prints a chart image followed by text across as many pages as needed. The constructor hooks
 * OnPrintPage to a PrintDocument, and ShowPrintDialog starts the job once the user confirms the
 * print dialog. Each PrintPage event draws inside the page margins and passes the text to
 * ReportLayout.Draw, asking for further pages until Draw reports that everything fit.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

public sealed class ChartPrinter
{
    private Image chartImage = null;
    private string footerText = null;
    private int pageCounter = 0;
    private PrintDocument printDocument;
    private ReportLayout reportLayout;

    public ChartPrinter(Image image, string footerText, Font font)
    {
        if (image != null)
        {
            // The clone gives the printer its own image, apart from the one the caller passed in.
            this.chartImage = (Image)image.Clone();
        }
        this.footerText = footerText;
        this.printDocument = new PrintDocument();
        this.printDocument.PrintPage += new PrintPageEventHandler(this.OnPrintPage);
        this.reportLayout = new ReportLayout(this.footerText, font);
    }

    public void ShowPrintDialog(bool printingSupported)
    {
        PrintDialog printDialog = new PrintDialog();
        printDialog.Document = this.printDocument;
        if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            PageSetupDialog pageSetupDialog = new PageSetupDialog();
            pageSetupDialog.EnableMetric = true;
            pageSetupDialog.Document = printDialog.Document;
            this.printDocument.Print();
            pageSetupDialog.Dispose();
        }
        printDialog.Dispose();
    }

    private void OnPrintPage(object sender, PrintPageEventArgs e)
    {
        // Clipping to the margin rectangle keeps the image and text from spilling past the
        // margins.
        e.Graphics.Clip = new Region(e.MarginBounds);
        float left = e.MarginBounds.Left;
        float top = e.MarginBounds.Top;
        // The post-increment counts every page, so the image appears only on the first page of a
        // job. Text starts 30 units below the image: a 400-high image at top 100 puts the text at
        // 530.
        if ((this.pageCounter++ == 0) && (this.chartImage != null))
        {
            e.Graphics.DrawImage(this.chartImage, left, top);
            top += this.chartImage.Height + 30;
        }
        System.Drawing.RectangleF layoutRectangle = System.Drawing.RectangleF.FromLTRB(left, top, e.MarginBounds.Right, e.MarginBounds.Bottom);
        Graphics measurementGraphics = e.PageSettings.PrinterSettings.CreateMeasurementGraphics();
        // Draw returns true when all the text has been placed; while it returns false, another
        // page is requested.
        bool allDrawn = this.reportLayout.Draw(e.Graphics, measurementGraphics, layoutRectangle, Brushes.Black);
        measurementGraphics.Dispose();
        if (allDrawn)
        {
            e.HasMorePages = false;
            // The reset lets a later print job start with the image again.
            this.pageCounter = 0;
            return;
        }
        e.HasMorePages = true;
    }
}
