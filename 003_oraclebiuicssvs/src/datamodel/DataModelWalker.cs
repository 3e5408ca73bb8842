/*
 * Renders a data model descriptor into a multi-line text dump. WalkDataModel picks a walker by the
 * descriptor's runtime interface, and each walker returns a short notice when its underlying model
 * is null. The cube walker first writes model, edge and layer metadata. It then runs nested page,
 * section, row and column loops that call the Print helpers, all appending to one shared
 * StringBuilder, and ends with the property spec map. During that walk it moves the descriptor's
 * current section slice, so the descriptor is left changed afterwards.
 */
namespace oracle.bi.ui.cs.svs.datamodel
{
	using BISvsException = oracle.bi.ui.cs.fwk.exception.BISvsException;
	using ExtensionMethods = oracle.bi.ui.cs.fwk.util.ExtensionMethods;
	using EdgeType = oracle.bi.ui.cs.svs.model.EdgeType;
	using PropertySpec = oracle.bi.ui.cs.svs.model.PropertySpec;
	using System;
	using System.Text;
	using System.Collections.Generic;
	public class DataModelWalker
	{
		/// <summary>
		/// The checks run in order and the first matching interface wins. A descriptor implementing
		/// several is walked as a cube first, then as a list, title view and filters view. Any
		/// other type raises BISvsException naming the type.
		/// </summary>
		public static string WalkDataModel(IDataModelDescriptor descr)
		{
			if(descr is ICubeDataModelDescriptor)
			{
				return WalkCubeModel((ICubeDataModelDescriptor)descr);
			}
			else if(descr is IListDataModelDescriptor)
			{
				return WalkListModel((IListDataModelDescriptor)descr);
			}
			else if(descr is ITitleViewDataModelDescriptor)
			{
				return WalkTitleViewModel((ITitleViewDataModelDescriptor)descr);
			}
			else if(descr is IFiltersViewDataModelDescriptor)
			{
				return WalkFiltersViewModel((IFiltersViewDataModelDescriptor)descr);
			}
			throw new BISvsException("Walker unavailable for type: " + descr.GetType().Name);
		}
		public static string WalkCubeModel(ICubeDataModelDescriptor descr)
		{
			StringBuilder buf = new StringBuilder();
			// With no data model the walk stops here, so none of the edge accessors below are
			// called.
			if(descr.GetDataModel() == null)
			{
				buf.AppendLine(" Null CubeDataModel");
				return buf.ToString();
			}
			buf.AppendLine("\tBEGIN CUBE MODEL WALK");

			buf.Append("Number of Edges: ").Append(descr.GetEdgeCount()).AppendLine();

			bool pageEdge = descr.HasEdge(EdgeType.PAGE_EDGE);
			buf.Append("Page Edge exists: ").Append(pageEdge).AppendLine();
			bool sectionEdge = descr.HasEdge(EdgeType.SECTION_EDGE);
			buf.Append("Section Edge exists: ").Append(sectionEdge).AppendLine();
			bool rowEdge = descr.HasEdge(EdgeType.ROW_EDGE);
			buf.Append("Row Edge exists: ").Append(rowEdge).AppendLine();
			bool colEdge = descr.HasEdge(EdgeType.COLUMN_EDGE);
			buf.Append("Column Edge exists: ").Append(colEdge).AppendLine();


			// These extents bound the slice loops below, and the row and column extents also bound
			// the data cell grid.
			int pageEdgeCnt = descr.GetEdgeExtent(EdgeType.PAGE_EDGE);
			int sectionEdgeCnt = descr.GetEdgeExtent(EdgeType.SECTION_EDGE);
			int rowEdgeCnt = descr.GetEdgeExtent(EdgeType.ROW_EDGE);
			int colEdgeCnt = descr.GetEdgeExtent(EdgeType.COLUMN_EDGE);

			// when NO page or Section Edge is present, we force 1 iteration to cover the data edge
			int pageIndexBegin = pageEdge ? 0 : -1;
			int sectionIndexBegin = sectionEdge ? 0 : -1;

			int rowIndexBegin = 0; // data row bounds always >= 0
			int colIndexBegin = 0; // data col bounds always >= 0

			// print all the model level metadata
			PrintModelMetadata(descr, buf);

			// print all the edge and slice level metadata
			PrintEdgeLayerMetadata(descr, buf, EdgeType.PAGE_EDGE);
			PrintEdgeLayerMetadata(descr, buf, EdgeType.SECTION_EDGE);
			PrintEdgeLayerMetadata(descr, buf, EdgeType.ROW_EDGE);
			PrintEdgeLayerMetadata(descr, buf, EdgeType.COLUMN_EDGE);

		// data values are printed as part of all the page/section iterations, so 2 levels of looping here
		buf.AppendLine();
		buf.AppendLine("\t -- Edges Data: ");
		// Example: with no page edge and a page extent of 0, the loop runs once with pageIndex -1,
		// and PrintSliceValues prints nothing for it. With a page edge of extent 3, slices 0 to 2
		// are listed, but only the one equal to the current page slice goes deeper.
		for(int pageIndex = pageIndexBegin; pageIndex < pageEdgeCnt; pageIndex++)
		{
			buf.Append("\t * Page Edge Slice: ").Append(pageIndex).AppendLine();
			PrintSliceValues(descr, buf, EdgeType.PAGE_EDGE, pageIndex);
			// Only the page slice the descriptor reports as current expands into section, row,
			// column and cell output. Other pages show only their own slice values.
			if(pageIndex == descr.GetEdgeCurrentSlice(EdgeType.PAGE_EDGE))
			{
				for(int sectionIndex = sectionIndexBegin; sectionIndex < sectionEdgeCnt; sectionIndex++)
				{
					buf.Append("\t * Section Edge Slice: ").Append(sectionIndex).AppendLine();
					// This moves the descriptor's current section slice before that section is
					// read. After the loop it stays at the last index visited, which is -1 when
					// the loop ran only for the placeholder pass.
					descr.SetEdgeCurrentSlice(EdgeType.SECTION_EDGE, sectionIndex);
					PrintSliceValues(descr, buf, EdgeType.SECTION_EDGE, sectionIndex);

					// Row and column slice headers are listed only for edges that exist, but the
					// cell grid below runs either way.
					if(descr.HasEdge(EdgeType.ROW_EDGE))
					{
						for(int rowIndex = rowIndexBegin; rowIndex < rowEdgeCnt; rowIndex++)
						{
							buf.Append("\t * Row Edge Slice: ").Append(rowIndex).AppendLine();
							PrintSliceValues(descr, buf, EdgeType.ROW_EDGE, rowIndex);
						}
					}

					if(descr.HasEdge(EdgeType.COLUMN_EDGE))
					{
						for(int colIndex = colIndexBegin; colIndex < colEdgeCnt; colIndex++)
						{
							buf.Append("\t * Column Edge Slice: ").Append(colIndex).AppendLine();
							PrintSliceValues(descr, buf, EdgeType.COLUMN_EDGE, colIndex);
						}
					}

					// we always have a data edge
					for(int rowIndex = rowIndexBegin; rowIndex < rowEdgeCnt; rowIndex++)
					{
						for(int colIndex = colIndexBegin; colIndex < colEdgeCnt; colIndex++)
						{
							buf.Append("\t ** Data for cell: (").Append(rowIndex).Append(",").Append(colIndex).Append(")");
							buf.AppendLine();
							PrintDataValues(descr, buf, rowIndex, colIndex);
						}
					}
				}
			}
		}
		// Property specs are printed once, after all pages, not once per slice.
		printFormatSpecs(descr, buf);
		buf.AppendLine("\tEND CUBE MODEL WALK");
		
			return buf.ToString();
		}

		/// <summary>
		/// Each of the two model-level maps is left out when null.
		/// </summary>
		public static void PrintModelMetadata(ICubeDataModelDescriptor desc, StringBuilder buf)
		{
			buf.AppendLine();
			buf.AppendLine("\t -- Model Metadata: ");
			Dictionary<CubeModelProperty, object> modelEnums = desc.GetValuesModelPropEnum();
			if(modelEnums != null)
			{
				buf.Append(" Model Enum Values: ").Append(ExtensionMethods.ToString(modelEnums)).AppendLine();
			}
			Dictionary<string, object> modelStrs = desc.GetValuesModelPropStr();
			if(modelStrs != null)
			{
				// This label uses AppendLine, so the string values start on the line after it,
				// unlike the enum line above.
				buf.AppendLine(" Model Str Values: ").Append(ExtensionMethods.ToString(modelStrs)).AppendLine();
			}
		}

		/// <summary>
		/// Prints the edge's own enum and string maps, then each layer's maps indented by three
		/// spaces, leaving out any null map. An edge with a layer count of 0 prints only its
		/// edge-level maps.
		/// </summary>
		public static void PrintEdgeLayerMetadata(ICubeDataModelDescriptor desc, StringBuilder buf, oracle.bi.ui.cs.svs.model.EdgeType edgeType)
		{
			buf.AppendLine();
			buf.Append("\t -- ").Append(edgeType).Append(" Metadata: ").AppendLine();
			Dictionary<Edge__EdgeProperty, object> edgeEnums = desc.GetValuesEdgePropEnum(edgeType);
			if(edgeEnums != null)
			{
				buf.Append(" Edge Enum Vals: ").Append(ExtensionMethods.ToString(edgeEnums)).AppendLine();
			}
			Dictionary<string, object> edgeStrs = desc.GetValuesEdgePropStr(edgeType);
			if(edgeStrs != null)
			{
				buf.Append(" Edge Str Vals: ").Append(ExtensionMethods.ToString(edgeStrs)).AppendLine();
			}

			int layerCnt = desc.GetLayerCount(edgeType);
			for(int layer = 0; layer < layerCnt; layer++)
			{
				Dictionary<Layer__LayerProperty, object> layerVals = desc.GetValuesLayerPropEnum(edgeType, layer);
				if(layerVals != null)
				{
					buf.Append("   Layer ").Append(layer).Append(" Enum Vals: ").Append(ExtensionMethods.ToString(layerVals));
					buf.AppendLine();
				}
				Dictionary<string, object> layerStrs = desc.GetValuesLayerPropStr(edgeType, layer);
				if(layerStrs != null)
				{
					buf.Append("   Layer ").Append(layer).Append(" Str Vals: ").Append(ExtensionMethods.ToString(layerStrs));
					buf.AppendLine();
				}
			}
		}

		public static void PrintSliceValues(ICubeDataModelDescriptor desc, StringBuilder buf, oracle.bi.ui.cs.svs.model.EdgeType edgeType, int slice)
		{
			// -1 is the placeholder pass the cube walk makes for an absent page or section edge,
			// and it prints nothing.
			if(slice == -1)
			{
				return;
			}

			int layerCnt = desc.GetLayerCount(edgeType);
			for(int layer = 0; layer < layerCnt; layer++)
			{
				// Unlike the other helpers, this one still reports null layer maps, writing them
				// as the text null.
				Dictionary<CellProperty, object> valEnums = desc.GetValuesPropEnum(edgeType, layer, slice);
				Dictionary<string, object> valStrs = desc.GetValuesPropStr(edgeType, layer, slice);
				if(valEnums == null)
				{
					// The label ends with a line break, so the layer number begins the next line.
					// The enum and string parts then share that line until the AppendLine after
					// them.
					buf.AppendLine("Layer: ").Append(layer).Append(" Enum Vals: null");
				}
				else
				{
					buf.AppendLine("Layer: ").Append(layer).Append(" Enum Vals: ").Append(ExtensionMethods.ToString(valEnums));
				}
				if(valStrs == null)
				{
					buf.Append("Layer: ").Append(layer).Append(" Str Vals: null");
				}
				else
				{
					buf.Append("Layer: ").Append(layer).Append(" Str Vals: ").Append(ExtensionMethods.ToString(valStrs));
				}
				buf.AppendLine();
			}

			// Slice-level maps follow all the layers and are left out when null.
			Dictionary<Slice__SliceProperty, object> sliceEnums = desc.GetValuesSlicePropEnum(edgeType, slice);
			if(sliceEnums != null)
			{
				buf.Append("Slice Enum Vals: ").Append(ExtensionMethods.ToString(sliceEnums)).AppendLine();
			}
			Dictionary<string, object> sliceStrs = desc.GetValuesSlicePropStr(edgeType, slice);
			if(sliceStrs != null)
			{
				buf.Append("Slice Str Vals: ").Append(ExtensionMethods.ToString(sliceStrs)).AppendLine();
			}
		}

		public static void PrintDataValues(ICubeDataModelDescriptor desc, StringBuilder buf, int row, int col)
		{
			// The data edge reuses the layer and slice accessors, with the row in the layer
			// position and the column in the slice position.
			Dictionary<CellProperty, object> valEnums = desc.GetValuesPropEnum(EdgeType.DATA_EDGE, row, col);
			if(valEnums != null)
			{
				buf.Append(" Data Enum Vals: ").Append(ExtensionMethods.ToString(valEnums)).AppendLine();
			}
			Dictionary<string, object> valStrs = desc.GetValuesPropStr(EdgeType.DATA_EDGE, row, col);
			if(valStrs != null)
			{
				buf.Append(" Data Str Vals: ").Append(ExtensionMethods.ToString(valStrs)).AppendLine();
			}
		}

		public static void printFormatSpecs(ICubeDataModelDescriptor desc, StringBuilder buf)
		{
			// Expects a non-null map with non-null values, since the loop enumerates the map and
			// calls ToString on each value.
			Dictionary<string, PropertySpec> specs = desc.GetPropertySpecMap();
			foreach(var entry in specs)
			{
			  buf.AppendLine(entry.Key + " = " + entry.Value.ToString());
			}
		}
		public static string WalkListModel(IListDataModelDescriptor desc)
		{
			StringBuilder buf = new StringBuilder();
			// Follows the same null-model notice pattern as the cube walk.
			if(desc.GetDataModel() == null)
			{
				buf.AppendLine(" Null ListDataModel");
				return buf.ToString();
			}
			buf.AppendLine("\t BEGIN LIST MODEL WALK");
			buf.Append("Data Type: ").Append(desc.GetDataType()).Append(" isMultiSelect: ").Append(desc.IsMultiSelect());
			buf.AppendLine();

			int sz = desc.GetSize();
			buf.Append("Num Items: ").Append(sz).AppendLine();
			// Items are listed in index order, from 0 to GetSize() minus 1.
			for(int i = 0; i < sz; i++)
			{
				ListItem item = desc.GetItemAt(i);
				buf.Append("Item: ").Append(i).Append(" Key: ").Append(item.KeyValue);
				buf.Append(" Display: ").Append(item.DisplayValue).Append(" Descr: ").Append(item.Descr);
				buf.AppendLine();
			}
			// GetSelectedIndices can return null, and then the selection line is left out.
			List<int> selIndices = desc.GetSelectedIndices();
			if(selIndices != null)
			{
				buf.Append("Selected Indices: ").Append(selIndices).AppendLine();
			}
			buf.AppendLine("\t END LIST MODEL WALK");
			return buf.ToString();
		}
		public static string WalkTitleViewModel(ITitleViewDataModelDescriptor descr)
		{
			StringBuilder buf = new StringBuilder();
			if(descr.GetDataModel() == null)
			{
				buf.AppendLine(" Null TitleViewDataModel");
				return buf.ToString();
			}
			buf.AppendLine("\t BEGIN TITLEView MODEL WALK");
			// Appending a null string adds nothing, so an unset field leaves its label with no
			// value.
			buf.Append("Title: ").Append(descr.GetTitle()).AppendLine();
			buf.Append("SubTitle: ").Append(descr.GetSubTitle()).AppendLine();
			buf.Append("Logo File Name: ").Append(descr.GetLogoFileName()).AppendLine();
			buf.Append("Logo URL: ").Append(descr.GetLogoUrl()).AppendLine();
			buf.Append("Created Time: ").Append(descr.GetCreatedTime()).AppendLine();
			buf.AppendLine("\t END TITLEView MODEL WALK");
			return buf.ToString();
		}
		public static string WalkFiltersViewModel(IFiltersViewDataModelDescriptor descr)
		{
			StringBuilder buf = new StringBuilder();
			if(descr.GetDataModel() == null)
			{
				buf.AppendLine(" Null FiltersViewDataModel");
				return buf.ToString();
			}
			buf.AppendLine("\t BEGIN FILTERSView MODEL WALK");
			// Only the display string is dumped here; the filter rows and the XML string are not
			// part of this walk.
			buf.Append("Display string: ").Append(descr.GetDisplayString()).AppendLine();

			buf.AppendLine("\t END FILTERSView MODEL WALK");
			return buf.ToString();
		}
	}

}
