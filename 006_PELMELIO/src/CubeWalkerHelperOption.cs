/*
 * Holds the settings that steer how cube data is rendered: header display, cell repetition, render
 * format, target kind (presentation, refresh, chart), whether to use unformatted values, and the
 * row and column header format maps. The default constructor sets every flag except AddRowHeader
 * to false. The second constructor takes explicit values. The third starts from the defaults and
 * then copies the table-view settings from a BITabularViewStructure.
 */
using PELMELIO.Common;
using oracle.bi.ui.cs.svs.metadata.table;
using System.Collections.Generic;
using oracle.bi.ui.cs.svs.metadata.format;

namespace PELMELIO
{
	public class CubeWalkerHelperOption
	{
		public CubeWalkerHelperOption()
		{
			AddRowHeader = true;

			IsPPt = false;

			IsRefresh = false;

			useUnFormattedValue = false;

			RepeatCellVals = false;
		}

		public CubeWalkerHelperOption(bool AddHeader, bool isPPt, bool isRefresh = false, RenderFormat format = RenderFormat.Default, bool unformatted = false, bool repeatCellVals = false, bool isChart = false)
		{
			AddRowHeader = AddHeader;

			Format = format;

			IsPPt = isPPt;

			IsRefresh = isRefresh;

			useUnFormattedValue = unformatted;

			RepeatCellVals = repeatCellVals;

			IsChart = isChart;
		}

		/// <summary>
		/// Alias of Format, so reading or writing either property changes the same value.
		/// </summary>
		public RenderFormat RenderFormat
		{
			get
			{
				return Format;
			}
			set
			{
				Format = value;
			}
		}

		/// <summary>
		/// Chaining to this() first leaves IsPPt, IsRefresh and useUnFormattedValue false, since
		/// this constructor never sets them.
		/// </summary>
		public CubeWalkerHelperOption(BITabularViewStructure tblStructure) : this()
		{
			AddRowHeader = tblStructure.ShowRowHeader;

			RepeatCellVals = tblStructure.RepeatCells;

			ColHeaderFormat = tblStructure.GetColHeaderFormat;
			RowHeaderFormat = tblStructure.GetRowHeaderFormat;

			AddExtraHeaderRow = tblStructure.ExtraHeaderRow;

			HeadingDisplay = tblStructure.HeadingDisplay;
		}

		public bool AddRowHeader { get; set; }

		public bool AddExtraHeaderRow { get; set; }

		public TableViewDefn__HeadingDisplay HeadingDisplay { get; set; }

		public bool RepeatCellVals { get; set; }

		public RenderFormat Format { get; set; }

		// for PPt, we are not to prefix the cell value with "'" in case the cell value starts with "="
		public bool IsPPt { get; set; }

		public bool IsRefresh { get; set; }

		public bool IsChart { get; set; }

		/// <summary>
		/// Stays null unless the table-structure constructor or a caller assigns it.
		/// </summary>
		public Dictionary<string, FormatSpec> RowHeaderFormat { get; set; }

		public Dictionary<string, FormatSpec> ColHeaderFormat { get; set; }

		/// <summary>
		/// Public backing field of UseUnFormattedValue, so a write through either the field or the
		/// property is seen by both.
		/// </summary>
		public bool useUnFormattedValue;

		public bool UseUnFormattedValue
		{
			get
			{
				return useUnFormattedValue;
			}

			set
			{
				useUnFormattedValue = value;
			}
		}
	}
}
