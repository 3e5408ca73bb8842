// Stand-in for the outside GenericCommandLink.CommandLink control (a "command link" button showing a header line,
// a description line and an image). Only the members callers use.
using System.Drawing;
using System.Windows.Forms;

namespace GenericCommandLink
{
    public class CommandLink : Button
    {
        private string _header = string.Empty;
        private string _description = string.Empty;

        public CommandLink()
        {
            TextAlign = ContentAlignment.MiddleLeft;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public string HeaderText
        {
            get { return _header; }
            set { _header = value ?? string.Empty; UpdateText(); }
        }

        public string DescriptionText
        {
            get { return _description; }
            set { _description = value ?? string.Empty; UpdateText(); }
        }

        public Size ImageScalingSize { get; set; }

        private void UpdateText()
        {
            Text = _description.Length > 0 ? _header + "\n" + _description : _header;
        }
    }
}
