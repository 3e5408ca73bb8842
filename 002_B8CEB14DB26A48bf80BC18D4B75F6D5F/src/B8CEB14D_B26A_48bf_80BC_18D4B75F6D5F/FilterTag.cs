using System;
using System.Drawing;
using System.Windows.Forms;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    /// <summary>
    /// A chosen filter shown as a tag with a remove button, laid out in the jobs dialog's filter
    /// row. filterType keeps the full filter text.
    /// </summary>
    public class FilterTag : UserControl
    {
        private const int ROW_WIDTH = 792;
        private const int FILTER_BOX_WIDTH = 195;
        private readonly Label _label = new Label();
        private readonly Button _remove = new Button();

        public string filterType;
        public event EventHandler OnRemoveClicked;

        public FilterTag(string text)
        {
            _label.Text = text;
            _label.AutoEllipsis = true;
            _label.Dock = DockStyle.Fill;
            _label.TextAlign = ContentAlignment.MiddleLeft;
            _remove.Text = "x";
            _remove.Dock = DockStyle.Right;
            _remove.Width = 23;
            _remove.AccessibleName = PritaLor.Resources.Strings.STR_DELETE + " " + text;
            _remove.Click += (s, e) => { if (OnRemoveClicked != null) OnRemoveClicked(this, e); };
            Controls.Add(_label);
            Controls.Add(_remove);
            Height = 23;
            Utils.ApplyDarkTheme(this);
        }

        /// <summary>
        /// Up to two tags keep their own width (fInitial); from then on the row after the filter
        /// box is shared out evenly among nTags tags.
        /// </summary>
        public void adjustWidth(int nTags, float scaling, bool fInitial)
        {
            int natural = (int)((TextRenderer.MeasureText(_label.Text, _label.Font).Width + _remove.Width + 12) * scaling);
            int share = (int)((ROW_WIDTH - FILTER_BOX_WIDTH) * scaling) / Math.Max(1, nTags);
            Width = (fInitial && nTags <= 2) ? natural : Math.Min(natural, share);
            Height = (int)(23 * scaling);
        }
    }
}
