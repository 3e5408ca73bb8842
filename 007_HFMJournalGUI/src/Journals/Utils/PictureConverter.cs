using System;
using System.Drawing;
using System.Windows.Forms;
using stdole;

namespace Journals.Utils
{
    /// <summary>
    /// Turns resource images into the OLE pictures the ribbon and the action hooks hand to the core.
    /// </summary>
    internal class PictureConverter : AxHost
    {
        private PictureConverter() : base(string.Empty)
        {
        }

        internal static IPictureDisp ImageToPictureDisp(Image image)
        {
            try
            {
                return (IPictureDisp)GetIPictureDispFromPicture(image);
            }
            catch (NotImplementedException)
            {
                // No OLE picture support in this runtime: a managed picture carries the bitmap.
                return new BitmapPicture(image);
            }
        }

        internal static IPictureDisp GetPictureFromResx(Image image)
        {
            return ImageToPictureDisp(image);
        }

        private class BitmapPicture : IPictureDisp
        {
            private readonly Bitmap _bitmap;

            internal BitmapPicture(Image image)
            {
                _bitmap = new Bitmap(image);
            }

            public int Handle { get { return _bitmap.GetHbitmap().ToInt32(); } }
            public int hPal { get; set; }
            public short Type { get { return 1; } }
            // OLE sizes are in HIMETRIC units (0.01 mm) at 96 dpi.
            public int Width { get { return _bitmap.Width * 2540 / 96; } }
            public int Height { get { return _bitmap.Height * 2540 / 96; } }

            public void Render(int hdc, int x, int y, int cx, int cy, int xSrc, int ySrc, int cxSrc, int cySrc, IntPtr prcWBounds)
            {
                using (Graphics g = Graphics.FromHdc(new IntPtr(hdc)))
                    g.DrawImage(_bitmap, new Rectangle(x, y, cx, cy));
            }
        }
    }
}
