/*
 * A combo box that paints its own rows, so each entry can show an image from an image list. When
 * the entry is an ImageComboItem, it can also have its own text color and bold text. Left-to-right
 * text starts one image width in from the left edge. In right-to-left UI cultures, the image and
 * the text move to the right edge instead.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PELMELIO.UI
{
    public class ImageCombo : ComboBox
    {
        public ImageCombo()
        {
            mImageList = new ImageList();
            // Fixed owner drawing makes the control call OnDrawItem for each row, at a single row
            // height.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        private ImageList mImageList;

        public ImageList ImageList
        {
            get
            {
                return mImageList;
            }
            set
            {
                mImageList = value;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            // A negative index means there is no item to draw, so the control's current Text is
            // painted instead.
            if (e.Index < 0)
            {
                e.Graphics.DrawString(base.Text, e.Font, new SolidBrush(e.ForeColor), (float)(e.Bounds.Left + mImageList.ImageSize.Width), (float)e.Bounds.Top);
            }
            else if (Items[e.Index].GetType() == typeof(ImageComboItem))
            {
                // The check above is an exact type match, so a subclass of ImageComboItem falls
                // through to the plain ToString branch below.
                ImageComboItem imageComboItem = (ImageComboItem)Items[e.Index];
                // Transparent marks an item with no color of its own, so the row's default color
                // is used.
                Color color = imageComboItem.Forecolor != Color.FromKnownColor(KnownColor.Transparent) ? imageComboItem.Forecolor : e.ForeColor;
                Font font = imageComboItem.Mark ? new Font(e.Font, FontStyle.Bold) : e.Font;
                if (imageComboItem.ImageIndex != -1)
                {
                    // The image sits 20 pixels in from the right edge. The right-to-left text is
                    // anchored 5 pixels plus one image width in from that edge.
                    if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
                    {
                        ImageList.Draw(e.Graphics, e.Bounds.Right - 20, e.Bounds.Top, imageComboItem.ImageIndex);
                        e.Graphics.DrawString(imageComboItem.Text, font, new SolidBrush(color), (float)(e.Bounds.Right - 5 - mImageList.ImageSize.Width), (float)e.Bounds.Top, new StringFormat(StringFormatFlags.DirectionRightToLeft));
                    }
                    else
                    {
                        ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, imageComboItem.ImageIndex);
                        e.Graphics.DrawString(imageComboItem.Text, font, new SolidBrush(color), (float)(e.Bounds.Left + mImageList.ImageSize.Width), (float)e.Bounds.Top);
                    }
                }
                else
                {
                    // Without an image, the text keeps the same indent, so it lines up with rows
                    // that have one.
                    e.Graphics.DrawString(imageComboItem.Text, font, new SolidBrush(color), (float)(e.Bounds.Left + mImageList.ImageSize.Width), (float)e.Bounds.Top);
                }
            }
            else
            {
                e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), (float)(e.Bounds.Left + mImageList.ImageSize.Width), (float)e.Bounds.Top);
            }
            // Called after painting so that DrawItem event handlers still run.
            base.OnDrawItem(e);
        }
    }
}
