/*
 * Exposes a filters view as rows of cells, read in full or by row and cell index, plus display and
 * XML string forms.
 */
using System;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.datamodel
{
	public interface IFiltersViewDataModelDescriptor : IDataModelDescriptor
	{
		String GetDisplayString();
		List<FiltersViewDataModelImpl__FilterRow> GetRows();
		String GetXMLString();
		FiltersViewDataModelImpl__FilterRow GetRow(int rowIndex);
		List<FiltersViewDataModelImpl__FilterCell> GetCells(int rowIndex);
		FiltersViewDataModelImpl__FilterCell GetCell(int rowIndex, int cellIndex);
	}
}
