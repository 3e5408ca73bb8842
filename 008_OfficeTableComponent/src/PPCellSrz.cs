/*
 * Reads the formatting of one PowerPoint table cell into a CellStyles object.
 * PPCellSrz.SerializeStyle passes the same cell and style to five readers: font, fill, paragraph
 * alignment, borders, then wrap and indent. Each writes only its own fields, so their order does
 * not change the result. Borders are read one side at a time through PPBorderSrz, which uses the
 * BorderPosition value as the index into style.Borders.
 */
using Microsoft.Office.Interop.PowerPoint;

namespace OfficeTableComponent
{
	class PPCellSrz
	{
		static public void SerializeStyle(ref Microsoft.Office.Interop.PowerPoint.Cell cell, ref CellStyles style)
		{
			PPCellFontSrz.SerializeStyle(ref cell, ref style);
			PPCellShapeFillSrz.SerializeStyle(ref cell, ref style);
			PPParagraphFormatSrz.SerializeStyle(ref cell, ref style);
			PPBordersSrz.SerializeStyle(ref cell, ref style);
			PPMiscSrz.SerializeStyle(ref cell, ref style);
		}
	}
	class PPMiscSrz
	{
		static public void SerializeStyle(ref Microsoft.Office.Interop.PowerPoint.Cell cell, ref CellStyles style)
		{
			TextRange tr = cell.Shape.TextFrame.TextRange;
			style.WordWrap = tr.ParagraphFormat.WordWrap!=0;
			// IndentLevel counts from 1, so level 1 is stored as 0 and level 3 as 2.
			style.LeftIndent = tr.IndentLevel - 1;
		}
	}
	class PPCellFontSrz
	{
		static public void SerializeStyle(ref Microsoft.Office.Interop.PowerPoint.Cell cell,ref CellStyles style)
		{
			TextRange tr = cell.Shape.TextFrame.TextRange;
			style.FontFamily = tr.Font.Name;
			style.FontSize = tr.Font.Size;
			// Only msoTrue counts, so mixed formatting in the range is stored as false.
			style.FontItalic = tr.Font.Italic == Microsoft.Office.Core.MsoTriState.msoTrue;
			style.FontBold = tr.Font.Bold == Microsoft.Office.Core.MsoTriState.msoTrue;
			style.FontUnderlined = tr.Font.Underline == Microsoft.Office.Core.MsoTriState.msoTrue;
			// Strikethrough is not read from PowerPoint and is always stored as false.
			style.FontStrikeThrough = false;
			style.TextColor = tr.Font.Color.RGB;
		}
	}
	class PPCellShapeFillSrz
	{
		static public void SerializeStyle(ref Microsoft.Office.Interop.PowerPoint.Cell cell, ref CellStyles style)
		{
			style.BgColor = cell.Shape.Fill.ForeColor.RGB;
		}
	}
	class PPParagraphFormatSrz
	{
		static public void SerializeStyle(ref Microsoft.Office.Interop.PowerPoint.Cell cell, ref CellStyles style)
		{
			ParagraphFormat pr = cell.Shape.TextFrame.TextRange.ParagraphFormat;
			switch (pr.BaseLineAlignment)
			{
				case PpBaselineAlignment.ppBaselineAlignTop: style.VAlign = VAlign.ATop; break;
				// FarEast50 counts as centered, and any baseline other than top, center or
				// FarEast50 is stored as bottom.
				case PpBaselineAlignment.ppBaselineAlignFarEast50:
				case PpBaselineAlignment.ppBaselineAlignCenter: style.VAlign = VAlign.ACenter; break;
				default: style.VAlign = VAlign.ABottom; break;
			}
			switch (pr.Alignment)
			{
				case PpParagraphAlignment.ppAlignCenter: style.HAlign = HAlign.ACenter; break;
				case PpParagraphAlignment.ppAlignRight: style.HAlign = HAlign.ARight; break;
				default: style.HAlign = HAlign.ALeft; break;
			}
		}
	}
	class PPBorderSrz
	{
		static public void SerializeStyle(Microsoft.Office.Interop.PowerPoint.LineFormat lineFormat,ref CellStyles style,BorderPosition pos)
		{
			style.Borders[(int)pos].Color = lineFormat.ForeColor.RGB;
			style.Borders[(int)pos].Width = lineFormat.Weight;
			// Visible holds only while the top bit of the colour value is clear.
			style.Borders[(int)pos].Visible = ((lineFormat.ForeColor.RGB & 0x80000000) != 0x80000000);
			// Fully transparent lines and white lines of weight 1 get the style "none", and every
			// other line gets "solid".
			if (lineFormat.Transparency == 1 || (lineFormat.ForeColor.RGB == 0x00ffffff && style.Borders[(int)pos].Width==1))
				style.Borders[(int)pos].Style = "none";
			else
				style.Borders[(int)pos].Style = "solid";
		}
	}
	class PPBordersSrz
	{
		static public void SerializeStyle(ref Microsoft.Office.Interop.PowerPoint.Cell cell,ref CellStyles style)
		{
			// Each side is read only when PowerPoint returns a border object for it; otherwise
			// that slot keeps its earlier values.
			if (cell.Borders[PpBorderType.ppBorderTop] != null)
				PPBorderSrz.SerializeStyle(cell.Borders[PpBorderType.ppBorderTop], ref style, BorderPosition.Top);
			if (cell.Borders[PpBorderType.ppBorderLeft] != null)
				PPBorderSrz.SerializeStyle(cell.Borders[PpBorderType.ppBorderLeft], ref style, BorderPosition.Left);
			if (cell.Borders[PpBorderType.ppBorderBottom] != null)
				PPBorderSrz.SerializeStyle(cell.Borders[PpBorderType.ppBorderBottom], ref style, BorderPosition.Bottom);
			if (cell.Borders[PpBorderType.ppBorderRight] != null)
				PPBorderSrz.SerializeStyle(cell.Borders[PpBorderType.ppBorderRight], ref style, BorderPosition.Right);
		}
	}
}
