/*
 * Renders tool strips with the system look but no border, and in high-contrast mode draws an extra
 * check mark over the default one, in the item's text color.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PELMELIO.UI
{
    internal class FixToolStripBorder : ToolStripSystemRenderer
    {
        /// <summary>
        /// Left empty so that no border is painted at all.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            base.OnRenderItemCheck(e);
            if (SystemInformation.HighContrast)
            {
                Pen pen = new Pen(e.Item.ForeColor);
                Graphics graphics = e.Graphics;
                // The line runs down from (10,9) to (12,11), then up to (16,7). The second set
                // repeats it one pixel lower, which gives a tick two pixels thick.
                Point[] points = new Point[]
                {
                    new Point(10, 9),
                    new Point(12, 11),
                    new Point(16, 7)
                };
                graphics.DrawLines(pen, points);
                Graphics graphics2 = e.Graphics;
                Point[] points2 = new Point[]
                {
                    new Point(10, 10),
                    new Point(12, 12),
                    new Point(16, 8)
                };
                graphics2.DrawLines(pen, points2);
            }
        }
    }
}
