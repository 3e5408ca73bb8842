/*
 * Turns a result data set into Smart View XML. It starts from a default template picked by whether
 * a query is being executed. When the data set has rows, columns and values, it loads that
 * template, rebuilds the dimension section from the current grid and fills the data section.
 * BuildDimSectionOLAP clears the dims node and writes entries for column dimensions, then row
 * dimensions, then POV dimensions when a slicer is present. If any step throws, the unmodified
 * template string is returned.
 */
using System;
using System.Xml;

namespace SmartQuery
{
	internal class FormatterOLAP : FormatterSmartView
	{
        internal string Serialize(DataSet dataSet, bool fExecuteQuery, Query query)
		{
			string sDatasResults = String.Empty;

            if (fExecuteQuery)
				sDatasResults = DEFAULT_EXECUTE_QUERY;
			else
				sDatasResults = DEFAULT_GRID_RENDER;

			// With no rows, no columns or an empty value array, the default template is returned
			// as is.
			if (dataSet.Row.Count > 0 && dataSet.Column.Count > 0 && dataSet.Value.Length > 0)
			{
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(sDatasResults);

					BuildDimSectionOLAP(dataSet, doc, fExecuteQuery, query);
                    BuildDataSection(dataSet, doc, fExecuteQuery, query, true);

                    // Assigned only after both sections are built, so an exception leaves the
                    // template string unchanged.
                    sDatasResults = doc.OuterXml;
				}
				catch(Exception){}
			}

			return sDatasResults;
		}

        internal static void BuildDimSectionOLAP(DataSet dataSet, XmlDocument doc, bool fExecuteQuery, Query query)
		{
			XmlNode dims = doc.SelectSingleNode(fExecuteQuery ? PATH_DIMS_RES_EXECUTE_QUERY : PATH_DIMS_GRID);
			// Clears existing children so the dimension list is rebuilt rather than added to.
			dims.RemoveAll();

			//Dimension Column
			for (int i = 0; i < dataSet.Column.Count && dataSet.Column.Count == query.CurrentGrid.Columns.Count; i++)
			{
				// The loop runs only when the data set and grid have the same column count, so
				// index i addresses both; otherwise no column entries are written.
				var column = dataSet.Column[i];

				XmlElement dimNode = doc.CreateElement(ATTR_NAME_DIM);
				XmlAttribute colDimIdAttribute = doc.CreateAttribute(ATTR_NAME_ID);
				colDimIdAttribute.Value = query.CurrentGrid.Columns[i].DimensionZeroBasedId.ToString();
				dimNode.Attributes.Append(colDimIdAttribute);
				XmlAttribute colDimNameAttribute = doc.CreateAttribute(ATTR_NAME_NAME);
				colDimNameAttribute.Value = query.CurrentGrid.Columns[i].DimensionCaption;
				dimNode.Attributes.Append(colDimNameAttribute);
				XmlAttribute colDimColAttribute = doc.CreateAttribute(ATTR_NAME_COL);
				// Column dimensions are numbered after the row header columns: with 2 row
				// dimensions, column i = 1 gets position 3.
				colDimColAttribute.Value = (dataSet.Row.Count + i).ToString();
				dimNode.Attributes.Append(colDimColAttribute);
				dims.AppendChild(dimNode);
			}

			//DimensionRow
			for (int i = 0; i < dataSet.Row.Count && dataSet.Row.Count == query.CurrentGrid.Rows.Count; i++)
			{
				// As with columns, nothing is written unless the row counts match; row dimension i
				// gets row index i.
				var row = dataSet.Row[i];

				XmlElement dimNode = doc.CreateElement(ATTR_NAME_DIM);
				XmlAttribute rowDimIdAttribute = doc.CreateAttribute(ATTR_NAME_ID);
				rowDimIdAttribute.Value = query.CurrentGrid.Rows[i].DimensionZeroBasedId.ToString();
				dimNode.Attributes.Append(rowDimIdAttribute);
				XmlAttribute rowDimNameAttribute = doc.CreateAttribute(ATTR_NAME_NAME);
				rowDimNameAttribute.Value = query.CurrentGrid.Rows[i].DimensionCaption;
				dimNode.Attributes.Append(rowDimNameAttribute);
				XmlAttribute rowDimRowAttribute = doc.CreateAttribute(ATTR_NAME_ROW);
				rowDimRowAttribute.Value = i.ToString();
				dimNode.Attributes.Append(rowDimRowAttribute);
				dims.AppendChild(dimNode);
			}

			// POV dims
			if (dataSet.Slicer != null)
			{
				// Iterates the grid's POV items; the slicer only decides whether any POV entries
				// are written.
				for (int i = 0; i < query.CurrentGrid.POV.Count; i++)
				{
                    XmlElement dimNode = doc.CreateElement(ATTR_NAME_DIM);
					XmlAttribute idAttr = doc.CreateAttribute(ATTR_NAME_ID);
					idAttr.Value = query.CurrentGrid.POV[i].DimensionZeroBasedId.ToString();
					dimNode.Attributes.Append(idAttr);
					XmlAttribute dimName = doc.CreateAttribute(ATTR_NAME_NAME);
					dimName.Value = query.CurrentGrid.POV[i].DimensionCaption;
					dimNode.Attributes.Append(dimName);
					XmlAttribute dimDisplay = doc.CreateAttribute(ATTR_NAME_DISPLAY);
					XmlAttribute dimPOV = doc.CreateAttribute(ATTR_NAME_POV);
					if (query.CurrentGrid.POV[i].PointOfViewMember != null)
					{
						// The POV value falls back to Name when UniqueName is null, while the
						// display value always uses Name.
						dimPOV.Value = (query.CurrentGrid.POV[i].PointOfViewMember.UniqueName ?? query.CurrentGrid.POV[i].PointOfViewMember.Name).ToString();
						dimDisplay.Value = query.CurrentGrid.POV[i].PointOfViewMember.Name.ToString();
					}
					else
					{
						// Without a member, both the value and the display use the dimension
						// caption.
						dimPOV.Value = query.CurrentGrid.POV[i].DimensionCaption;
						dimDisplay.Value = query.CurrentGrid.POV[i].DimensionCaption;
					}
					dimNode.Attributes.Append(dimPOV);
					dimNode.Attributes.Append(dimDisplay);
					// POV titles sit on row 0 after the row header columns: with 2 row dimensions,
					// POV item 0 gets column 2.
					if (query.PovOnGrid)
					{
						XmlAttribute rowDimName = doc.CreateAttribute(ATTR_NAME_TITLEROW);
						rowDimName.Value = "0";
						dimNode.Attributes.Append(rowDimName);

						XmlAttribute colDimName = doc.CreateAttribute(ATTR_NAME_TITLECOL);
						colDimName.Value = (dataSet.Row.Count + i).ToString();
						dimNode.Attributes.Append(colDimName);
					}
					dims.AppendChild(dimNode);
				}
			}
		}
	}
}
