/*
 * Reads the formatting of one Word table cell into a CellStyles object, as the PowerPoint readers
 * do for slides. WordCellSrz.SerializeStyle runs five readers on the same cell and style: shading,
 * font, alignment, borders, then wrap and indent. Each writes only its own fields. Font, alignment
 * and each border swallow their own errors, leaving any fields not yet set untouched, while errors
 * in shading and paragraph reading reach the caller.
 */
namespace OfficeTableComponent
{
	class WordCellSrz
	{
		static public void SerializeStyle(ref Microsoft.Office.Interop.Word.Cell cell,ref CellStyles style )
		{
			WordShadingSrz.SerializeStyle(ref cell, ref style);
			WordFontSrz.SerializeStyle(ref cell, ref style);
			WordAlignSrz.SerializeStyle(ref cell, ref style);
			WordBordersSrz.SerializeStyle(ref cell, ref style);
			WordParagraphFormatSrz.SerializeStyle(ref cell, ref style);
		}
	}

	class WordParagraphFormatSrz
	{
		static public void SerializeStyle(ref Microsoft.Office.Interop.Word.Cell cell, ref CellStyles style)
		{
			style.WordWrap = cell.Range.ParagraphFormat.WordWrap != 0;
			// LeftIndent is in points, and each tenth of it counts as one level, truncated and
			// clamped to 0..5: 36 pt gives 3, 72 pt gives 7 and is clamped to 5, and a negative
			// indent gives 0.
			style.LeftIndent = (int)(cell.Range.ParagraphFormat.LeftIndent / 10f);
			if (style.LeftIndent < 0) style.LeftIndent = 0;
			if (style.LeftIndent > 5) style.LeftIndent = 5;
		}
	}

	class WordShadingSrz
	{
		static public void SerializeStyle(ref Microsoft.Office.Interop.Word.Cell cell, ref CellStyles style)
		{
			// The shading colour is cast to int exactly as Word returns it.
			style.BgColor = (int)cell.Shading.BackgroundPatternColor;
		}
	}

	class WordBordersSrz
	{
		static public void SerializeStyle(ref Microsoft.Office.Interop.Word.Cell cell, ref CellStyles style)
		{
			// Sides are read in the order left, bottom, right, top, each into its own slot of
			// style.Borders.
			WordBorderSrz.SerializeStyle(cell.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft], ref style, BorderPosition.Left);
			WordBorderSrz.SerializeStyle(cell.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom], ref style, BorderPosition.Bottom);
			WordBorderSrz.SerializeStyle(cell.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight], ref style, BorderPosition.Right);
			WordBorderSrz.SerializeStyle(cell.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderTop], ref style, BorderPosition.Top);
		}
	}
	class WordBorderSrz
	{
		static public void SerializeStyle(Microsoft.Office.Interop.Word.Border wBorder,ref CellStyles style,BorderPosition pos)
		{
			try
			{
				style.Borders[(int)pos].Color = (int)wBorder.Color;
				// Line styles with no case here, including single lines, are stored as "solid".
				switch (wBorder.LineStyle)
				{
					case Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone: style.Borders[(int)pos].Style = "none"; break;
					case Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleDot: style.Borders[(int)pos].Style = "dotted"; 	break;
					case Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleDashSmallGap:
					case Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleDashLargeGap:style.Borders[(int)pos].Style = "dash"; break;
					case Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleDashDot: style.Borders[(int)pos].Style = "dashdot"; break;
					case Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleDashDotDot: style.Borders[(int)pos].Style = "dashdotdot"; break;
					case Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleDouble: style.Borders[(int)pos].Style = "double"; break;
					default: style.Borders[(int)pos].Style = "solid"; break;

				}
				// Visible is set for every border read without error, including those whose style
				// is "none".
				style.Borders[(int)pos].Visible = true;
				// Widths map to points, and any line width with no case here is stored as 1.
				switch (wBorder.LineWidth)
				{
					case Microsoft.Office.Interop.Word.WdLineWidth.wdLineWidth600pt: style.Borders[(int)pos].Width = 6; break;
					case Microsoft.Office.Interop.Word.WdLineWidth.wdLineWidth450pt: style.Borders[(int)pos].Width = 4.5f; break;
					case Microsoft.Office.Interop.Word.WdLineWidth.wdLineWidth300pt: style.Borders[(int)pos].Width = 3; break;
					case Microsoft.Office.Interop.Word.WdLineWidth.wdLineWidth225pt: style.Borders[(int)pos].Width = 2.25f; break;
					case Microsoft.Office.Interop.Word.WdLineWidth.wdLineWidth150pt: style.Borders[(int)pos].Width = 1.5f; break;
					case Microsoft.Office.Interop.Word.WdLineWidth.wdLineWidth075pt: style.Borders[(int)pos].Width = 0.75f; break;
					case Microsoft.Office.Interop.Word.WdLineWidth.wdLineWidth050pt: style.Borders[(int)pos].Width = 0.5f; break;
					case Microsoft.Office.Interop.Word.WdLineWidth.wdLineWidth025pt: style.Borders[(int)pos].Width = 0.25f; break;
					default: style.Borders[(int)pos].Width = 1f; break;

				}
			}
			catch
			{
			}
		}
	}
	class WordFontSrz
	{
		static public void SerializeStyle(ref Microsoft.Office.Interop.Word.Cell cell, ref CellStyles style)
		{
			try
			{
				style.FontFamily = cell.Range.Font.Name;
				style.FontSize = cell.Range.Font.Size;
				// Word reports these as numbers, and any nonzero value counts as set; for
				// Underline, that means any kind of underline.
				style.FontItalic = cell.Range.Font.Italic != 0;
				style.FontBold = cell.Range.Font.Bold != 0;
				style.FontUnderlined = cell.Range.Font.Underline != 0;
				style.FontStrikeThrough = cell.Range.Font.StrikeThrough != 0;
				// The Word colour value is cast straight to int with no conversion.
				style.TextColor = (int)cell.Range.Font.Color;
			}
			catch { }
		}
	}
	class WordAlignSrz
	{
		static public void SerializeStyle(ref Microsoft.Office.Interop.Word.Cell cell, ref CellStyles style)
		{
			try
			{
				// Only top, center and bottom are handled, so any other vertical value leaves
				// VAlign as it was.
				switch (cell.VerticalAlignment)
				{
					case Microsoft.Office.Interop.Word.WdCellVerticalAlignment.wdCellAlignVerticalTop: style.VAlign = VAlign.ATop; break;
					case Microsoft.Office.Interop.Word.WdCellVerticalAlignment.wdCellAlignVerticalCenter: style.VAlign = VAlign.ACenter; break;
					case Microsoft.Office.Interop.Word.WdCellVerticalAlignment.wdCellAlignVerticalBottom: style.VAlign = VAlign.ABottom; break;
				}
				// Justified and all other alignments fall back to left.
				switch (cell.Range.ParagraphFormat.Alignment)
				{
					case Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter: style.HAlign = HAlign.ACenter; break;
					case Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphRight: style.HAlign = HAlign.ARight; break;
					default: style.HAlign = HAlign.ALeft; break;
				}
			}
			catch { }
		}
	}
}
