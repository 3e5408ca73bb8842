/*
 * Holds the data for one ImageCombo row: display text, an image list index, a bold flag, a text
 * color and an object supplied by the caller. Each constructor fills a longer leading run of these
 * fields. Any field not passed keeps its default, which ImageCombo reads as no image, normal
 * weight and the combo's own color.
 */
using System.Drawing;

namespace PELMELIO.UI
{
    public class ImageComboItem
    {
        public ImageComboItem()
        {
        }

        public ImageComboItem(string Text)
        {
            mText = Text;
        }

        public ImageComboItem(string Text, int ImageIndex)
        {
            mText = Text;
            mImageindex = ImageIndex;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark)
        {
            mText = Text;
            mImageindex = ImageIndex;
            mMark = Mark;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor)
        {
            mText = Text;
            mImageindex = ImageIndex;
            mMark = Mark;
            mForecolor = ForeColor;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor, object Tag)
        {
            mText = Text;
            mImageindex = ImageIndex;
            mMark = Mark;
            mForecolor = ForeColor;
            mTag = Tag;
        }

        private string mText;
        /// <summary>
        /// A value of -1 means no image. ImageCombo then draws only the text, still indented by the
        /// image width.
        /// </summary>
        private int mImageindex = -1;
        private bool mMark;
        /// <summary>
        /// Transparent stands for no color of its own. Passing Transparent explicitly has the same
        /// effect: the combo's row color is used.
        /// </summary>
        private Color mForecolor = Color.FromKnownColor(KnownColor.Transparent);
        /// <summary>
        /// Carried for the caller only; ImageCombo's drawing code does not read it.
        /// </summary>
        private object mTag;

        public Color Forecolor
        {
            get
            {
                return mForecolor;
            }
            set
            {
                mForecolor = value;
            }
        }

        public int ImageIndex
        {
            get
            {
                return mImageindex;
            }
            set
            {
                mImageindex = value;
            }
        }

        public bool Mark
        {
            get
            {
                return mMark;
            }
            set
            {
                mMark = value;
            }
        }

        public object Tag
        {
            get
            {
                return mTag;
            }
            set
            {
                mTag = value;
            }
        }

        public string Text
        {
            get
            {
                return mText;
            }
            set
            {
                mText = value;
            }
        }

        /// <summary>
        /// ComboBox uses ToString for an item's text when no DisplayMember is set. This keeps that
        /// text equal to Text, including when Text is null.
        /// </summary>
        public override string ToString()
        {
            return mText;
        }
    }
}
