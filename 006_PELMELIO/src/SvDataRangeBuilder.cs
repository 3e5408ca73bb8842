/*
 * Builds an XML fragment describing a range of grid cells as five parallel pipe-separated lists:
 * values, display texts, content types, status flags and cell references. DataRangeItemBuilder
 * accumulates one list inside its own tag. DataRangeBuilder adds exactly one entry to all five
 * lists for every cell, through AddCellValue or AddEmptyCellValues, so that position n in each
 * list describes the same cell. GetXML closes each list and joins them in a fixed order.
 */
using PELMELIO.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using PELMELIO.Utils;

namespace PELMELIO
{
	public class DataRangeItemBuilder
	{
		/// <summary>
		/// Starts as "&lt;tag&gt;", followed by the values; the closing tag is added only in
		/// GetXML.
		/// </summary>
		private StringBuilder _buf = new StringBuilder();
		private readonly string _tag;
        /// <summary>
        /// Stays true until the first value, so "|" is written only between entries.
        /// </summary>
        private bool _NoVal = true;
        private bool _encode;
        private int _counter;

        public DataRangeItemBuilder(string tag)
        {
			_tag = tag;

            _buf.Append("<" + tag + ">");
        }

        /// <summary>
        /// A null value adds only the separator, which leaves an empty slot. For example, "a",
        /// null, "b|c" produce "a||b^pc" and mark the list as encoded.
        /// </summary>
        public void AddNextVal(string val)
        {
            _counter++;
            if (!_NoVal)
            {
                _buf.Append("|");
            }
            else
            {
                _NoVal = false;
            }

            if (val != null)
            {
                if (val.IndexOf("|") >= 0)
                {
                    val = val.Replace("|", "^p");
                    _encode = true;
                }

                // Escaping happens after the pipe replacement, so XML special characters inside
                // values cannot break the fragment.
                _buf.Append(SecurityElement.Escape(val));

            }
        }

        /// <summary>
        /// Each call appends another closing tag, so call it once, after the last value.
        /// </summary>
        public string GetXML()
		{
			_buf.Append("</" + _tag + ">");

			if (_encode)
			{
				// Position tag length + 1 falls just after "<tag", giving for example <vals
				// enc="1">...
				_buf.Insert(_tag.Length + 1, " enc=\"1\"");
			}

			return _buf.ToString();
		}
	}

	public class DataRangeBuilder
	{
		/// <summary>
		/// Content-type codes written into the types list; AddCellValue uses NONE, MEMBER, LONG,
		/// DOUBLE, TEXT and DATE_STRING.
		/// </summary>
		private const int CA_CELL_CONTENT_TYPE_NONE = -1;
		private const int CA_CELL_CONTENT_TYPE_MEMBER = 0;
		private const int CA_CELL_CONTENT_TYPE_LONG = 1;
		private const int CA_CELL_CONTENT_TYPE_DOUBLE = 2;
		private const int CA_CELL_CONTENT_TYPE_TEXT = 3;
		private const int CA_CELL_CONTENT_TYPE_ERROR = 4;
		private const int CA_CELL_CONTENT_TYPE_LINEITEM = 5;
		private const int CA_CELL_CONTENT_TYPE_ANNOTATION = 6;
		private const int CA_CELL_CONTENT_TYPE_BLANK = 7;
		private const int CA_CELL_CONTENT_TYPE_JOURNAL = 8;
		private const int CA_CELL_CONTENT_TYPE_PERCENT = 10;
		private const int CA_CELL_CONTENT_TYPE_EDITABLE_TEXT = 13;
		private const int CA_CELL_CONTENT_TYPE_ABSOLUTE_DATE_STRING = 14;
		private const int CA_CELL_CONTENT_TYPE_NUMERICTEXT = 20;
		private const int CA_CELL_CONTENT_TYPE_SMARTLIST = 24;
		private const int CA_CELL_CONTENT_TYPE_DATE_STRING = 25;
		private const int CA_CELL_CONTENT_TYPE_FORMULA = 26;
		private const int CA_CELL_CONTENT_TYPE_ZEROwFORMULA = 27;
		private const int CA_CELL_CONTENT_TYPE_DOUBLEwFORMULA = 28;
		private const int CA_CELL_CONTENT_TYPE_BLANKwFORMULA = 29;
		private const int CA_CELL_CONTENT_TYPE_STRINGwFORMULA = 30;
		private const int CA_CELL_CONTENT_TYPE_MISSINGwFORMULA = 31;
		private const int CA_CELL_CONTENT_TYPE_NOACCESSwFORMULA = 32;
		private const int CA_CELL_CONTENT_TYPE_STRINGEXwFORMULA = 33;
		private const int CA_CELL_CONTENT_TYPE_FORMULAEX = 34;

		private DataRangeItemBuilder _vals = new DataRangeItemBuilder("vals");

		private DataRangeItemBuilder _types = new DataRangeItemBuilder("types");

		private DataRangeItemBuilder _status = new DataRangeItemBuilder("status");

		private DataRangeItemBuilder _cellref = new DataRangeItemBuilder("cellref");

		private DataRangeItemBuilder _texts = new DataRangeItemBuilder("txts");

		private int _CellCount = 0;

		/// <summary>
		/// Maps a format name to the set of cell references it applies to; only the "percentage"
		/// entry is read, and the map must not be null.
		/// </summary>
		private Dictionary<string, HashSet<int>> _mapFormat;

		private readonly bool _AddStyle;

		private readonly bool _IsPPt;

		public DataRangeBuilder(Dictionary<string, HashSet<int>> mapFormat, bool AddStyle, bool IsPPt)
		{
			this._mapFormat = mapFormat;

			this._AddStyle = AddStyle;

			this._IsPPt = IsPPt;
		}

		public int CellCount
		{
			get
			{
				return _CellCount;
			}
		}

		/// <summary>
		/// Adds one empty slot to each list per cell, which keeps the lists aligned.
		/// </summary>
		public void AddEmptyCellValues(int count)
		{
			for (int i = 0; i < count; i++)
			{
				_vals.AddNextVal(null);
				_types.AddNextVal(null);
				_status.AddNextVal(null);
				_cellref.AddNextVal(null);
				_texts.AddNextVal(null);
			}

			_CellCount += count;
		}

		private string AdjustCellValueWithFormat(object objVal, int cellRef)
		{
			object nValue = objVal;

			// A percentage cell is scaled down by 100: the double 25.0 or the int 25 both become
			// 0.25. Other cells keep their value unchanged.
			if (_mapFormat.ContainsKey("percentage") && _mapFormat["percentage"].Contains(cellRef))
			{
				if (objVal is double)
				{
					nValue = ((double)objVal) / 100;
				}
				else if (objVal is int)
				{
					nValue = ((int)objVal) / 100.0;
				}
			}

			string strValue = null;
			// Converts under en-US, so decimals always use a period whatever the user's locale is.
			using (new SetCultureHelper("en-US"))
			{
				strValue = nValue.ToString();
			}

			return strValue;
		}

        /// <summary>
        /// Generate cell value in locale specific format
        /// </summary>
        /// <param name="objVal"></param>
        /// <param name="displayVal"></param>
        /// <returns></returns>
        private string AdjustCellDateValueWithCulture(object objVal, string displayVal)
        {
            // Only English cultures other than en-US are reformatted. The value's text is parsed
            // as en-US and rewritten with the user's short date pattern. For example, under en-GB
            // March 4 becomes "04/03/2021". If parsing fails the result is "", and for any other
            // culture the caller's display text is returned.
            CultureInfo threadCulture = CultureInfo.CurrentCulture;
            if (!threadCulture.Name.Equals("en-US") && threadCulture.Name.StartsWith("en-"))
            {
                string dateTimeInUserCulture = threadCulture.DateTimeFormat.ShortDatePattern;
                string val = "";
                using (new SetCultureHelper("en-US"))
                {
                    if (DateTime.TryParse(objVal.ToString(), out DateTime dateTime))
                        val = dateTime.ToString(dateTimeInUserCulture);
                }
                Thread.CurrentThread.CurrentCulture = threadCulture;
                return val;
            }

            return displayVal;
        }

		public void AddCellValue(object obCellvalue, string displayVal, GRID_DATA_TYPE type, int cellref = -1)
		{
			// Every path below adds exactly one entry to each of the five lists.
			_CellCount++;
			int cell_content_type = CA_CELL_CONTENT_TYPE_NONE;

			if (obCellvalue is string)
			{
				cell_content_type = CA_CELL_CONTENT_TYPE_TEXT;

				string strVal = (string)obCellvalue;
				// Text that is not valid XML is encoded with XmlConvert.EncodeName before it is
				// stored.
				if (!PELMELIO.Utils.Utility.IsValidXmlString(strVal))
				{
					strVal = XmlConvert.EncodeName(strVal);
				}

				// escape first character '=' for text since it is treated as being a formula.
				if (!_IsPPt && strVal.Length > 0)
				{
					if (strVal[0] == '=')
						strVal = "'" + strVal;
				}

				_vals.AddNextVal(strVal);

				// The texts list carries display text only for URL cells.
				if (type == GRID_DATA_TYPE.URL)
				{
					_texts.AddNextVal(displayVal);
				}
				else
				{
					_texts.AddNextVal("");
				}
			}
			else if (obCellvalue is double)
			{
				cell_content_type = CA_CELL_CONTENT_TYPE_DOUBLE;

				_vals.AddNextVal(AdjustCellValueWithFormat(obCellvalue, cellref));
				_texts.AddNextVal("");
			}
			else if (obCellvalue is int)
			{
				cell_content_type = CA_CELL_CONTENT_TYPE_LONG;
				_vals.AddNextVal(AdjustCellValueWithFormat(obCellvalue, cellref));
				_texts.AddNextVal("");
			}
			else if (obCellvalue is DateTime)
			{
				cell_content_type = CA_CELL_CONTENT_TYPE_DATE_STRING;
                _vals.AddNextVal(AdjustCellDateValueWithCulture(obCellvalue, displayVal));
                _texts.AddNextVal("");
			}
			else
			{
				// Any other type is stored through ToString, and a null value is stored as an
				// empty string.
				_texts.AddNextVal("");

				if (obCellvalue != null)
				{
					_vals.AddNextVal(obCellvalue.ToString());
				}
				else
				{
					_vals.AddNextVal("");
				}
			}

			// The type code comes from the grid type: MEMBER gives 0 with empty status, DATA gives
			// the computed content type with status 1, URL gives 35 with empty status, and
			// anything else gives -1 with status 1.
			switch (type)
			{
				case GRID_DATA_TYPE.MEMBER:
					_types.AddNextVal(CA_CELL_CONTENT_TYPE_MEMBER.ToString());
					_status.AddNextVal("");
					break;
				case GRID_DATA_TYPE.DATA:
					_types.AddNextVal(cell_content_type.ToString());
					_status.AddNextVal("1");
					break;
				case GRID_DATA_TYPE.URL:
					_types.AddNextVal("35");
					_status.AddNextVal("");
					break;
				default:
					_types.AddNextVal(CA_CELL_CONTENT_TYPE_NONE.ToString());
					_status.AddNextVal("1");
					break;
			}

			// The default cellref of -1 leaves an empty reference slot.
			if (cellref >= 0)
			{
				_cellref.AddNextVal(Convert.ToString(cellref));
			}
			else
			{
				_cellref.AddNextVal("");
			}
		}

		/// <summary>
		/// Lists are emitted in the order vals, txts, types, status, cellref, and each item's
		/// GetXML also closes its tag.
		/// </summary>
		public string GetXML()
		{
			StringBuilder buf = new StringBuilder();

			buf.Append(_vals.GetXML());
			buf.Append(_texts.GetXML());
			buf.Append(_types.GetXML());
			buf.Append(_status.GetXML());
			buf.Append(_cellref.GetXML());

			return buf.ToString();
		}
	}
}
