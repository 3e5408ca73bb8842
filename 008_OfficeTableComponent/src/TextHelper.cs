using System.Drawing;

namespace OfficeTableComponent
{
    // this structure defines enum for header/body text
    class TextHelper
    {
        // these constants are used to adjust text indents/spacing/justification/etc
        // currently all of them are 0, but can be adjusted in case new style has been added
        // and rendering needs to be adjusted
        public enum TextType
        {
            TT_Header,
            TT_Regular
        }

        public const float VERTICAL_INDENT = 0f;
        public const float HORIZONTAL_INDENT = 0f;


        // this routine calculates text boudaries (size of the text) in points
        public static void CalcTextSize(string text, CellStyles cellCtx, out float width, out float height)
        {
            ProfilerClientNS.ProfilerClient profilerClient = new ProfilerClientNS.ProfilerClient();

            FontStyle fontStyle = FontStyle.Regular;
            // Each enabled font flag is ORed in so measurement matches the cell's rendering.
            if (cellCtx.FontItalic)
            {
                fontStyle |= FontStyle.Italic;
            }
            if (cellCtx.FontUnderlined)
            {
                fontStyle |= FontStyle.Underline;
            }
            if (cellCtx.FontStrikeThrough)
            {
                fontStyle |= FontStyle.Strikeout;
            }
            if (cellCtx.FontBold)
            {
                fontStyle |= FontStyle.Bold;
            }

            // First, create a Font object to determine the size of the text.
            Font font = new Font(cellCtx.FontFamily, cellCtx.FontSize, fontStyle);
            // A 1x1 bitmap just supplies a Graphics context for measuring; nothing is drawn.
            Bitmap img = new Bitmap(1, 1);
            Graphics graphics = Graphics.FromImage(img);

            // Lines wrap at a width of 100, so longer text yields a greater height instead of a
            // greater width.
            SizeF size = graphics.MeasureString(text, font, 100);
            graphics.Dispose();
            img.Dispose();
            font.Dispose();

            // additional space for in-cell space
            width = size.Width + HORIZONTAL_INDENT;
            height = size.Height + VERTICAL_INDENT;

            // The measured height is scaled down; e.g. 30 measured gives 20.
            height /= 1.5f;

            profilerClient.EndOfMethod();
        }
        
    }
}
