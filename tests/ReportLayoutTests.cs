/*
 * Checks that ReportLayout spreads a 200-word text over several calls of Draw into the same 200 by
 * 60 rectangle. Draw returns true only for the rectangle that finishes the text. After that the
 * layout resets, so a second print needs exactly as many calls as the first.
 */
using System.Drawing;
using System.Linq;
using Xunit;

public class ReportLayoutTests
{
    [Fact]
    public void ALongTextTakesSeveralRectanglesOnlyTheLastReportsDoneAndTheNextPrintStartsOver()
    {
        string text = string.Join(" ", Enumerable.Range(1, 200).Select(i => "word" + i));
        using (Font font = new Font(FontFamily.GenericSansSerif, 10f))
        using (Bitmap page = new Bitmap(300, 300))
        using (Graphics graphics = Graphics.FromImage(page))
        {
            ReportLayout layout = new ReportLayout(text, font);
            RectangleF rectangle = new RectangleF(0, 0, 200, 60);
            int firstPrint = 1;
            // Each false result means text remains for another rectangle, so the counter ends at
            // the number of rectangles used.
            while (!layout.Draw(graphics, graphics, rectangle, Brushes.Black))
            {
                firstPrint++;
            }
            int secondPrint = 1;
            while (!layout.Draw(graphics, graphics, rectangle, Brushes.Black))
            {
                secondPrint++;
            }

            // More than two rectangles shows the text really spilled over several rectangles, not
            // just one or two.
            Assert.True(firstPrint > 2);
            Assert.Equal(firstPrint, secondPrint);
        }
    }
}
