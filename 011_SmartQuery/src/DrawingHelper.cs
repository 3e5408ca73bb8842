/*
 * Draws rounded, gradient-filled button backgrounds with GDI+ and loads embedded bitmaps.
 * DrawBackground builds its shapes with CreateRoundRectangle: it strokes an outer border, then
 * fills an interior inset by one pixel. GetBitmapFromFile lazily fills a caller-owned Bitmap
 * reference from the assembly's manifest resources. The path builders return new GraphicsPath
 * objects that the caller disposes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SmartQuery
{
    class DrawingHelper
    {
        private const int FULL_INTENSITY = 255;

        /// <summary>
        /// Colours are forced to full alpha before use. Pressed fills run from backColor darkened
        /// by 5% to shineColor, vertical when hovered and backward-diagonal otherwise. Unpressed
        /// fills run from shineColor to backColor, forward-diagonal when hovered and vertical
        /// otherwise.
        /// </summary>
        public static void DrawBackground(
                            Graphics g, Rectangle rectangle, Boolean pressed, Boolean hovered, Boolean enabled,
                            Color outerBorderColor, Color backColor, Color shineColor, Color innerBorderColor)
        {
            // The caller's smoothing mode is saved and restored at the end, so later drawing on g
            // is unaffected.
            SmoothingMode oldMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // The border rectangle is one pixel narrower, one pixel lower and two pixels shorter,
            // so (0,0,100,20) becomes (0,1,99,18). This keeps the stroked outline inside the
            // target.
            Rectangle boundsRect = rectangle;
            boundsRect.Width--;
            boundsRect.Y++;
            boundsRect.Height -= 2;
            using (GraphicsPath boundsPath = CreateRoundRectangle(boundsRect, 4))
            {
                using (Pen borderPen = new Pen(outerBorderColor))
                {
                    g.DrawPath(borderPen, boundsPath);
                }
            }
            // The fill rectangle is inset one more pixel on every side, so (0,1,99,18) becomes
            // (1,2,97,16). The fill then sits inside the border and uses a smaller radius of 2.
            boundsRect.X++;
            boundsRect.Y++;
            boundsRect.Width -= 2;
            boundsRect.Height -= 2;
            if (pressed)
            {
                using (GraphicsPath backPath = CreateRoundRectangle(boundsRect, 2))
                {
                    using (LinearGradientBrush backBrush =
                        new LinearGradientBrush(
                            boundsRect, ControlPaint.Dark(Color.FromArgb(FULL_INTENSITY, backColor), .05f),
                            Color.FromArgb(FULL_INTENSITY, shineColor), hovered ? LinearGradientMode.Vertical :
                                                                            LinearGradientMode.BackwardDiagonal))
                    {
                        g.FillPath(backBrush, backPath);
                    }
                }
            }
            else
            {
                using (GraphicsPath backPath = CreateRoundRectangle(boundsRect, 2))
                {
                    using (LinearGradientBrush backBrush =
                        new LinearGradientBrush(
                            boundsRect, Color.FromArgb(FULL_INTENSITY, shineColor),
                            Color.FromArgb(FULL_INTENSITY, backColor), hovered ? LinearGradientMode.ForwardDiagonal :
                                                                            LinearGradientMode.Vertical))
                    {
                        g.FillPath(backBrush, backPath);
                    }
                }
            }
            g.SmoothingMode = oldMode;
        }

        /// <summary>
        /// Traces the outline clockwise from the top-left corner. The corner arcs start at 180,
        /// 270, 0 and 90 degrees and are joined by the straight edges, then the figure is closed.
        /// </summary>
        private static GraphicsPath CreateRoundRectangle(Rectangle rectangle, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int left = rectangle.Left;
            int top = rectangle.Top;
            int width = rectangle.Width;
            int height = rectangle.Height;
            int diameter = radius * 2;
            path.AddArc(left, top, diameter, diameter, 180, 90);
            path.AddLine(left + radius, top, left + width - radius, top);
            path.AddArc(left + width - diameter, top, diameter, diameter, 270, 90);
            path.AddLine(left + width, top + radius, left + width, top + height - radius);
            path.AddArc(left + width - diameter, top + height - diameter, diameter, diameter, 0, 90);
            path.AddLine(left + width - radius, top + height, left + radius, top + height);
            path.AddArc(left, top + height - diameter, diameter, diameter, 90, 90);
            path.AddLine(left, top + height - radius, left, top + radius);
            path.CloseFigure();
            return (path);
        }

        /// <summary>
        /// Uses the same clockwise trace, but only the two top corners are rounded; the bottom
        /// corners are square.
        /// </summary>
        private static GraphicsPath CreateTopRoundRectangle(Rectangle rectangle, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int left = rectangle.Left;
            int top = rectangle.Top;
            int width = rectangle.Width;
            int height = rectangle.Height;
            int diameter = radius * 2;
            path.AddArc(left, top, diameter, diameter, 180, 90);
            path.AddLine(left + radius, top, left + width - radius, top);
            path.AddArc(left + width - diameter, top, diameter, diameter, 270, 90);
            path.AddLine(left + width, top + radius, left + width, top + height);
            path.AddLine(left + width, top + height, left, top + height);
            path.AddLine(left, top + height, left, top + radius);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// The ellipse is 1.7 times as wide and 2.3 times as tall as the rectangle. It overhangs
        /// 35% of the width on each side and starts 15% above the top, so (0,0,100,20) gives
        /// (-35,-3,170,46).
        /// </summary>
        private static GraphicsPath CreateBottomRadialPath(Rectangle rectangle)
        {
            GraphicsPath path = new GraphicsPath();
            RectangleF rect = rectangle;
            rect.X -= rect.Width * .35f;
            rect.Y -= rect.Height * .15f;
            rect.Width *= 1.7f;
            rect.Height *= 2.3f;
            path.AddEllipse(rect);
            path.CloseFigure();
            return (path);
        }
        /// <summary>
        /// Loads only when _bmp is null, so a static field passed by ref is filled on first use and
        /// reused afterwards. filename is a manifest resource name such as "SmartQuery.sort.bmp". A
        /// failure is traced; if no Bitmap was created, _bmp stays null and the next call tries
        /// again.
        /// </summary>
        public static void GetBitmapFromFile(ref Bitmap _bmp,  String filename)
        {
            if (_bmp == null)
            {
                Stream myStream = null;
                try
                {
                    myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(filename);
                    _bmp = new Bitmap(myStream);
                    _bmp.MakeTransparent();
                }
                catch (Exception ex)
                {
                    Extension.TraceErrorInSmartView(ex.Message);
                }
                finally
                {
                    if (myStream != null)
                    {
                        myStream.Close();
                    }
                }

            }
        }
    }
}
