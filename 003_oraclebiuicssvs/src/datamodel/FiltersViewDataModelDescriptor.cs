/*
 * Reads a filters view model's display string, XML string and filter table through a descriptor,
 * and hands itself to DataModelWalker for the text dump. Row and cell lookups go through GetRows.
 * They return null when the table is absent or an index is at or past the end.
 */
namespace oracle.bi.ui.cs.svs.datamodel
{
	using System.Collections.Generic;
	public class FiltersViewDataModelDescriptor : DataModelDescriptor, IFiltersViewDataModelDescriptor
	{
		public FiltersViewDataModelDescriptor(IFiltersViewDataModel cdm) : base(cdm)
		{
		}
		protected FiltersViewDataModel GetFiltersViewDataModel()
		{
			// The cast throws InvalidCastException if the base model is some other
			// IFiltersViewDataModel implementation.
			return (FiltersViewDataModel)dm;
		}
		public string GetDisplayString()
		{
			return GetFiltersViewDataModel().DisplayString;
		}
		public System.Collections.Generic.List<FiltersViewDataModelImpl__FilterRow> GetRows()
		{
			if(GetFiltersViewDataModel().FilterTable != null)
			{
				return GetFiltersViewDataModel().FilterTable.FilterRows;
			}
			return null;
		}
		public string GetXMLString()
		{
			return GetFiltersViewDataModel().XmlString;
		}
		public FiltersViewDataModelImpl__FilterRow GetRow(int rowIndex)
		{
			System.Collections.Generic.List<FiltersViewDataModelImpl__FilterRow> rows = GetRows();
			// A negative rowIndex passes this check, and the list indexer then throws
			// ArgumentOutOfRangeException.
			if(rows != null && rows.Count > 0 && rowIndex < rows.Count)
			{
				return rows[rowIndex];
			}
			return null;
		}
		public System.Collections.Generic.List<FiltersViewDataModelImpl__FilterCell> GetCells(int rowIndex)
		{
			FiltersViewDataModelImpl__FilterRow row = GetRow(rowIndex);
			if(row != null)
			{
				return row.FilterCells;
			}
			return null;
		}
		public FiltersViewDataModelImpl__FilterCell GetCell(int rowIndex, int cellIndex)
		{
			FiltersViewDataModelImpl__FilterRow row = GetRow(rowIndex);
			// Assumes the row's FilterCells list is non-null, since its Count is read before the
			// bounds test.
			if(row != null && row.FilterCells.Count > 0 && cellIndex < row.FilterCells.Count)
			{
				return row.FilterCells[cellIndex];
			}
			return null;
		}
		public override string WalkDataModel()
		{
			return DataModelWalker.WalkFiltersViewModel(this);
		}
	}

}
