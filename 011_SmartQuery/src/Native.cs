namespace SmartQuery
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Calls outside managed code: OLE pictures for the ribbon, COM objects by ProgID, the core's
    /// option functions (HsAddin.dll) and window scroll bar styles.
    /// </summary>
    internal class Native : AxHost
    {
        private Native() : base(string.Empty)
        {
        }

        /// <summary>
        /// Option numbers as the core's option list keeps them.
        /// </summary>
        internal enum HYP_SVC_OPTIONS_INDEX
        {
        }

        [DllImport("HsAddin.dll")]
        internal static extern long HypGetOption([MarshalAs(UnmanagedType.Struct)] object option, [MarshalAs(UnmanagedType.Struct)] out object value, [MarshalAs(UnmanagedType.Struct)] object sheetName);

        [DllImport("HsAddin.dll")]
        internal static extern long HypSetOption([MarshalAs(UnmanagedType.Struct)] object option, [MarshalAs(UnmanagedType.Struct)] object value, [MarshalAs(UnmanagedType.Struct)] object sheetName);

        internal static stdole.IPictureDisp ImageToPictureDisp(Image image)
        {
            if (image == null)
                return null;
            try
            {
                return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
            }
            catch (NotImplementedException)
            {
                // No OLE picture support in this runtime: a managed picture carries the bitmap.
                return new BitmapPicture(image);
            }
        }

        private class BitmapPicture : stdole.IPictureDisp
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

        /// <summary>
        /// Creates the COM object registered under progID; null when it is not registered.
        /// </summary>
        internal static object CreateCOMObject(string progID)
        {
            try
            {
                Type t = Type.GetTypeFromProgID(progID);
                return t == null ? null : Activator.CreateInstance(t);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private const int GWL_STYLE = -16;
        private const int WS_HSCROLL = 0x00100000;
        private const int WS_VSCROLL = 0x00200000;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        private static bool HasStyle(IntPtr hWnd, int style)
        {
            try
            {
                return (GetWindowLong(hWnd, GWL_STYLE) & style) != 0;
            }
            catch (Exception)
            {
                // No user32 in this runtime: report no scroll bar.
                return false;
            }
        }

        internal static bool IsVerticalScrollBarVisible(IntPtr hWnd)
        {
            return HasStyle(hWnd, WS_VSCROLL);
        }

        internal static bool IsHorisontalScrollBarVisible(IntPtr hWnd)
        {
            return HasStyle(hWnd, WS_HSCROLL);
        }
    }
}
