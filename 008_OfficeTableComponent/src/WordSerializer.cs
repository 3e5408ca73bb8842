using Microsoft.Office.Interop.Word;
using System.Collections.Generic;

namespace OfficeTableComponent
{
	/// <summary>
	/// Word table source; Init sizes the slice from the table's row and column counts.
	/// </summary>
	class WordSerializer:Serializer
	{
		protected Table mTable;
		public void Init(Table table, List<CellRange> mergeDataList)
		{
			InitSlice(mergeDataList,table.Rows.Count, table.Columns.Count);
			mTable = table;
		}
	}
}
