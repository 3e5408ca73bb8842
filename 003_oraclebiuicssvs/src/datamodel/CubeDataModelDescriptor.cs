/*
 * Reads a cube-shaped data model (edges, layers, slices, items and center data cells) for its
 * callers. Slice lists on each edge are stored per "pinning" key, built from the CurrentSlice of
 * the edges that pin it. Page and section pin row and column; page pins section; page, section,
 * row and column pin data. Pinning lists are built on first request and cached per edge type.
 * Data-edge reads branch on the concrete model: sparse reads write the requested coordinates into
 * the row and column CurrentSlice before building a key, while dense reads index a jagged array
 * stored under the row edge's pinning key.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.datamodel
{
	public class CubeDataModelDescriptor : DataModelDescriptor, ICubeDataModelDescriptor
	{
		/// <summary>
		/// Any edge with no pinning edges stores and finds its slices under NULL_PIN, a one-element
		/// key holding this fixed value.
		/// </summary>
		private const int NULL_COMPOSITE_KEY = -999;
		private static readonly CompositeKey NULL_PIN = new CompositeKey (new object[] { NULL_COMPOSITE_KEY });

		/// <summary>
		/// Filled lazily by GetPinningEdges, one list per edge type. Nothing in this class clears
		/// it, so each list reflects which edges had layers when that type was first requested.
		/// </summary>
		private Dictionary<EdgeType, List<Edge>> pinningEdgesMap = new Dictionary<EdgeType, List<Edge>> ();

		public CubeDataModelDescriptor (ICubeDataModel cdm) : base(cdm)
		{
		}

		/// <summary>
		/// Casts the base class's model, so a model that is not a CubeDataModel fails here with an
		/// InvalidCastException.
		/// </summary>
		protected CubeDataModel GetCubeDataModel ()
		{
			return (CubeDataModel)dm;
		}

		override public bool IsCubeModel ()
		{
			return true;
		}
		
		override public bool IsListModel ()
		{
			return false;
		}
		
		override public String WalkDataModel ()
		{
	        return DataModelWalker.WalkCubeModel (this);
	    }
		
		#region Edge

		public int GetEdgeCount ()
		{
			return GetCubeDataModel ().EdgesMap.Count;
		}

		/// <summary>
		/// An edge counts only if it exists and has at least one layer, so an edge that is present
		/// but has no layers reports false.
		/// </summary>
		public bool HasEdge (EdgeType edgeType)
		{
			if (GetEdge (edgeType) == null)
				return false;
			return (GetEdge (edgeType).Layers.Count > 0);
		}
		
		/// <summary>
		/// Unlike HasEdge, this has no null check, so asking about an absent edge fails.
		/// </summary>
		public int GetLayerCount (EdgeType edgeType)
		{
			return GetEdge (edgeType).Layers.Count;
		}
		
		public int GetItemCount (EdgeType edgeType, int layerNum)
		{
			throw new Exception ("The method or operation is not supported.");
		}
		
		public int GetEdgeCurrentSlice (EdgeType edgeType)
		{
			return GetEdge (edgeType).CurrentSlice;
		}
		
		public void SetEdgeCurrentSlice (EdgeType edgeType, int slice)
		{
			GetEdge (edgeType).CurrentSlice = slice;
		}
		
		/// <summary>
		/// A row edge with no layers, alongside a column edge that has layers, reports extent 1, so
		/// a column-only cube still has one row. Otherwise the extent is the number of slices
		/// stored under the current pinning key. For example, if the page CurrentSlice is 2 and
		/// there is no section, the key is (2) and the result counts the row slices stored for page
		/// 2. A missing list gives 0.
		/// </summary>
		public int GetEdgeExtent (EdgeType edgeType)
		{
			if (edgeType == EdgeType.ROW_EDGE && !HasEdge (edgeType) && HasEdge (EdgeType.COLUMN_EDGE)) {
				return 1;
			}
			
			var edge = GetEdge (edgeType);
			CompositeKey key = GetPinningEdgesKey (edge);
			List<Slice> slices = (List<Slice>)edge.Slices.MapGet (key);

			if (slices == null)
				return 0;

			return slices.Count;
		}
		
		/// <summary>
		/// There is no null check on the slice list here, so a pinning key with no stored slices
		/// fails when it is indexed.
		/// </summary>
		public int GetSliceItemCount (EdgeType edgeType, int slice)
		{
			var edge = GetEdge (edgeType);
			CompositeKey key = GetPinningEdgesKey (edge);
			List<Slice> slices = (List<Slice>)edge.Slices.MapGet (key);
			Slice sliceObj = slices [slice];
			return sliceObj.Items.Count;
		}
		
		/// <summary>
		/// The item accessors below resolve the item at (layer, slice) through GetItem under the
		/// current pinning key.
		/// </summary>
		public int GetItemStartLayer (EdgeType edgeType, int layer, int slice)
		{
			Item item = GetItem (edgeType, layer, slice);
			return item.StartLayer;
		}
		
		public int GetItemStartSlice (EdgeType edgeType, int layer, int slice)
		{
			Item item = GetItem (edgeType, layer, slice);
			return item.StartSlice;
		}
		
		public int GetItemExtent (EdgeType edgeType, int layer, int slice)
		{
			Item item = GetItem (edgeType, layer, slice);
			return item.Extent;
		}
		
		public int GetItemDepth (EdgeType edgeType, int layer, int slice)
		{
			Item item = GetItem (edgeType, layer, slice);
			return item.Depth;
		}
		
		/// <summary>
		/// For the data edge, coord1 is the row slice and coord2 the column slice. For any other
		/// edge, coord1 is the layer and coord2 the slice. Data reads dispatch on the model's
		/// concrete type, and any other subtype throws.
		/// </summary>
		public Object GetValue (EdgeType edgeType, int coord1, int coord2, String propId)
		{
			if (edgeType == EdgeType.DATA_EDGE) {
				if (GetCubeDataModel () is CubeDataModelSparse) {
					return GetDataValueSparse (coord1, coord2, propId);
				} else if (GetCubeDataModel () is CubeDataModelDense) {
					return GetDataValueDense (coord1, coord2, propId);
				} else {
					throw new BISvsException ("Invalid CubeDataModel");
				}
			} else {
				Item item = GetItem (edgeType, coord1, coord2);
				if (item == null || item.PropValueMap == null)
					return null;
				return item.PropValueMap.MapGet (propId);
			}
		}
		
		/// <summary>
		/// A null prop falls back to CellProperty.DEFAULT_VALUE, so callers can pass null to get
		/// the default cell value.
		/// </summary>
		public Object GetValue (EdgeType edgeType, int coord1, int coord2, CellProperty? prop)
		{
			if (prop == null)
				prop = CellProperty.DEFAULT_VALUE;
			
			if (edgeType == EdgeType.DATA_EDGE) {
				if (GetCubeDataModel () is CubeDataModelSparse) {
					return GetDataValueSparse (coord1, coord2, prop.Value);
				} else if (GetCubeDataModel () is CubeDataModelDense) {
					return GetDataValueDense (coord1, coord2, prop.Value);
				} else {
					throw new BISvsException ("Invalid CubeDataModel");
				}
			} else {
				Item item = GetItem (edgeType, coord1, coord2);
				if (item == null || item.EnumPropValueMap == null)
					return null;
				return item.EnumPropValueMap.MapGet (prop.Value);
			}
		}
		
		public Object GetValue (EdgeType edgeType, int coord1, int coord2)
		{
			CellProperty? prop = CellProperty.DEFAULT_VALUE;
			return GetValue (edgeType, coord1, coord2, prop);
		}
		
		/// <summary>
		/// For non-data edges, callers get the item's own property dictionary, or null when the
		/// item is missing.
		/// </summary>
		public Dictionary<String, Object> GetValuesPropStr (EdgeType edgeType, int coord1, int coord2)
		{
			if (edgeType == EdgeType.DATA_EDGE) {
				if (GetCubeDataModel () is CubeDataModelSparse) {
					return GetDataValuesSparsePropStr (coord1, coord2);
				} else if (GetCubeDataModel () is CubeDataModelDense) {
					return GetDataValuesDensePropStr (coord1, coord2);
				} else {
					throw new BISvsException ("Invalid CubeDataModel");
				}
			} else {
				Item item = GetItem (edgeType, coord1, coord2);
				if (item == null)
					return null;
				return item.PropValueMap;
			}
		}
		
		public Dictionary<CellProperty, Object> GetValuesPropEnum (EdgeType edgeType, int coord1, int coord2)
		{
			if (edgeType == EdgeType.DATA_EDGE) {
				if (GetCubeDataModel () is CubeDataModelSparse) {
					return GetDataValuesSparsePropEnum (coord1, coord2);
				} else if (GetCubeDataModel () is CubeDataModelDense) {
					return GetDataValuesDensePropEnum (coord1, coord2);
				} else {
					throw new BISvsException ("Invalid CubeDataModel");
				}
			} else {
				Item item = GetItem (edgeType, coord1, coord2);
				if (item == null)
					return null;
				return item.EnumPropValueMap;
			}
		}
		
		public Dictionary<String, PropertySpec> GetPropertySpecMap ()
		{
			return GetCubeDataModel ().PropSpecMap;
		}
		
		/// <summary>
		/// The edge must exist; no null check guards GetEdge here or in the edge-level accessors
		/// that follow.
		/// </summary>
		public Object GetValueEdge (EdgeType edgeType, String propId)
		{
			return GetEdge (edgeType).PropValueMap.MapGet (propId);
		}
		
		/// <summary>
		/// A null propId falls back to EDGE_DEFAULT_VALUE.
		/// </summary>
		public Object GetValueEdge (EdgeType edgeType, Edge__EdgeProperty? propId)
		{
			if (propId == null)
				propId = Edge__EdgeProperty.EDGE_DEFAULT_VALUE;
			return GetEdge (edgeType).EnumPropValueMap.MapGet (propId.Value);
		}
		
		public Dictionary<String, Object> GetValuesEdgePropStr (EdgeType edgeType)
		{
			return GetEdge (edgeType).PropValueMap;
		}

		public Dictionary<Edge__EdgeProperty, Object> GetValuesEdgePropEnum (EdgeType edgeType)
		{
			return GetEdge (edgeType).EnumPropValueMap;
		}
		
		#endregion
		
		#region Layer

		public Object GetValueLayer (EdgeType edgeType, int layerNum, String propId)
		{
			Layer layer = GetLayer (edgeType, layerNum);
			return layer.PropValueMap.MapGet (propId);
		}
		
		/// <summary>
		/// A null prop falls back to LAYER_DEFAULT_VALUE. Layers are indexed directly on the edge
		/// and do not depend on pinning.
		/// </summary>
		public Object GetValueLayer (EdgeType edgeType, int layerNum, Layer__LayerProperty? prop)
		{
			if (prop == null)
				prop = Layer__LayerProperty.LAYER_DEFAULT_VALUE;
			
			Layer layer = GetLayer (edgeType, layerNum);
			return layer.EnumPropValueMap.MapGet (prop.Value);
		}

		public Dictionary<String, Object> GetValuesLayerPropStr (EdgeType edgeType, int layerNum)
		{
			Layer layer = GetLayer (edgeType, layerNum);
			return layer.PropValueMap;
		}

		public Dictionary<Layer__LayerProperty, Object> GetValuesLayerPropEnum (EdgeType edgeType, int layerNum)
		{
			Layer layer = GetLayer (edgeType, layerNum);
			return layer.EnumPropValueMap;
		}

		#endregion
		
		#region Slice

		/// <summary>
		/// Slices are resolved under the current pinning key, so the same sliceNum can refer to a
		/// different slice once a pinning edge's CurrentSlice changes.
		/// </summary>
		public Object GetValueSlice (EdgeType edgeType, int sliceNum, String propId)
		{
			Slice slice = GetSlice (edgeType, sliceNum);
			return slice.PropValueMap.MapGet (propId);
		}
		
		/// <summary>
		/// A null prop falls back to SLICE_DEFAULT_VALUE.
		/// </summary>
		public Object GetValueSlice (EdgeType edgeType, int sliceNum, Slice__SliceProperty? prop)
		{
			if (prop == null)
				prop = Slice__SliceProperty.SLICE_DEFAULT_VALUE;
			
			Slice slice = GetSlice (edgeType, sliceNum);
			return slice.EnumPropValueMap.MapGet (prop.Value);
		}

		public Dictionary<String, Object> GetValuesSlicePropStr (EdgeType edgeType, int sliceNum)
		{
			Slice slice = GetSlice (edgeType, sliceNum);
			return slice.PropValueMap;
		}

		public Dictionary<Slice__SliceProperty, Object> GetValuesSlicePropEnum (EdgeType edgeType, int sliceNum)
		{
			Slice slice = GetSlice (edgeType, sliceNum);
			return slice.EnumPropValueMap;
		}

		#endregion

		#region Model

		public Object GetValueModel (String propId)
		{
			return GetCubeDataModel ().PropValueMap.MapGet (propId);
		}
		
		public Object GetValueModel (CubeModelProperty prop)
		{
			return GetCubeDataModel ().EnumPropValueMap.MapGet (prop);
		}

		public Dictionary<String, Object> GetValuesModelPropStr ()
		{
			return GetCubeDataModel ().PropValueMap;
		}

		public Dictionary<CubeModelProperty, Object> GetValuesModelPropEnum ()
		{
			return GetCubeDataModel ().EnumPropValueMap;
		}
		
		#endregion
		
		
		/// <summary>
		/// Maps a property expression to its property id through the model's PropIdExprMap.
		/// </summary>
		public String GetPropertyId (String propExpr)
		{
			return (String)GetCubeDataModel ().PropIdExprMap.MapGet (propExpr);
		}
		
		public QDR GetQDR (EdgeType edgeType, int coord1, int coord2)
		{
			throw new BISvsException ("The method or operation is not implemented.");
		}
		
		public PropertySpec GetPropertySpec (String propSpecId)
		{
			return (PropertySpec)GetCubeDataModel ().PropSpecMap.MapGet (propSpecId);
		}
		
		public bool IsLogicalModel ()
		{
			return false;
		}
		
		public bool Reset ()
		{
			throw new BISvsException ("The method or operation is not implemented.");
		}
		
		public void hideLayer (EdgeType edgeType, int layerNum, bool hide)
		{
			throw new BISvsException ("The method or operation is not implemented.");
		}
		
		public bool IsLayerHidden (EdgeType edgeType, int layerNum)
		{
			return GetLayer (edgeType, layerNum).Hidden;
		}
		
		/// <summary>
		/// Only the slice under the current pinning key is marked; the same index under other page
		/// or section slices is unaffected.
		/// </summary>
		public void hideSlice (EdgeType edgeType, int sliceNum, bool hide)
		{
			GetSlice (edgeType, sliceNum).Hidden = hide;
		}
		
		public bool IsSliceHidden (EdgeType edgeType, int sliceNum)
		{
			return GetSlice (edgeType, sliceNum).Hidden;
		}

		/// <summary>
		/// The layer value is unboxed, so a layer without a boolean LAYER_ISMEASURE value throws
		/// instead of returning false.
		/// </summary>
		public bool IsMeasureListLayer (EdgeType edgeType, int layerNum)
		{
			return (bool)GetValueLayer (edgeType, layerNum, Layer__LayerProperty.LAYER_ISMEASURE);
		}
		
		public WindowInfo GetWindowInfo ()
		{
			return GetCubeDataModel ().WindowIndo;
		}
		
		public List<String> GetMeasureList ()
		{
			return GetCubeDataModel ().MeasureList;
		}

		/// <summary>
		/// The flag is read from the row edge only. A missing or non-boolean value counts as the
		/// last page.
		/// </summary>
		public bool IsLastDataPage ()
		{
			Object lastWindowObj = GetValueEdge (EdgeType.ROW_EDGE, Edge__EdgeProperty.EDGE_LAST_WINDOW);
			if (lastWindowObj != null && lastWindowObj is bool) {
				bool lastWindow = (bool)lastWindowObj;
				return lastWindow;
			}
			return true; // treat as last
		}

		/// <summary>
		/// Returns the first layer flagged as a measure list, or -1 when the edge has no layers or
		/// none is flagged.
		/// </summary>
		public int getMeasureListLayerIndex (EdgeType edgeType)
		{
			if (!HasEdge (edgeType))
				return -1;

			int layerCount = GetLayerCount (edgeType);
			for (int layerNum = 0; layerNum < layerCount; layerNum++) {
				if (IsMeasureListLayer (edgeType, layerNum))
					return layerNum;
			}
			
			return -1;
		}

		/// <summary>
		/// The loop walks the EdgeType values numerically from ROW_EDGE through PAGE_EDGE and
		/// returns the first that holds a measure-list layer, or null if none does.
		/// </summary>
		public EdgeType? getEdgeWithMeasureList ()
		{
			for (var edgeType = EdgeType.ROW_EDGE; edgeType <= EdgeType.PAGE_EDGE; edgeType++) {
				if (getMeasureListLayerIndex (edgeType) > -1)
					return edgeType;
			}
			return null;
		}

		/// <summary>
		/// Walks every slice of the measure-list layer on the first edge that has one, and collects
		/// KEY_VALUE for items flagged ITEM_IS_MEASURE, in slice order. The result is null, not an
		/// empty list, when nothing is found. Each item must carry both properties, or the
		/// dictionary indexer and the unboxing throw.
		/// </summary>
		public List<String> GetMeasureColumnsOrderInCube ()
		{
			List<String> measureColumnIds = null;

			EdgeType? edgeType = getEdgeWithMeasureList ();
			if (edgeType.HasValue) {
				int nCol = GetEdgeExtent(edgeType.Value);
				int layerNum = getMeasureListLayerIndex (edgeType.Value);
				if (layerNum >= 0) {
					for (int sliceNum2 = 0; sliceNum2 < nCol; sliceNum2++) {
						Dictionary<CellProperty, Object> props = GetValuesPropEnum (edgeType.Value, layerNum, sliceNum2);
						bool isMeasure = (bool)props[CellProperty.ITEM_IS_MEASURE];
						String id = (String)props[CellProperty.KEY_VALUE];
						if (id != null) {
							if (isMeasure) {
								if (measureColumnIds == null)
									measureColumnIds = new List<String>();
								measureColumnIds.Add(id);
							}
						}
					}
				}
			}
			return measureColumnIds;
		}

		protected internal
		Edge GetEdge (EdgeType edgeType)
		{
			return (Edge)GetCubeDataModel ().EdgesMap.MapGet (edgeType);
		}
		
		protected internal
		Layer GetLayer (EdgeType edgeType, int layer)
		{
			return GetEdge (edgeType).Layers [layer];
		}
		
		protected internal
		Slice GetSlice (EdgeType edgeType, int slice)
		{
			var edge = GetEdge (edgeType);
			CompositeKey key = GetPinningEdgesKey (edge);
			List<Slice> slices = (List<Slice>)edge.Slices.MapGet (key);
			return slices [slice];
		}

		/// <summary>
		/// Resolves the slice list under the current pinning key first. A missing list or an
		/// out-of-range slice index is rethrown as BISvsException, while an out-of-range layer
		/// index on the slice's items is not wrapped.
		/// </summary>
		protected internal
		Item GetItem (EdgeType edgeType, int layer, int slice)
		{
			var edge = GetEdge (edgeType);
			CompositeKey key = GetPinningEdgesKey (edge);
			List<Slice> slices = (List<Slice>)edge.Slices.MapGet (key);
			if (slices == null)
				throw new BISvsException ("Invalid Key: " + key);

			Slice sliceObj = null;
			try {
				sliceObj = slices [slice];
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new BISvsException(e + " Invalid Slice Index: " + slice);
			}
			return sliceObj.Items [layer];
		}
		
		/// <summary>
		/// The key holds the CurrentSlice of each pinning edge, in the order of the pinning list.
		/// For example, for a row edge with page at slice 1 and section at slice 3, the key is (1,
		/// 3). An edge with no pinning edges gets NULL_PIN.
		/// </summary>
		protected internal
		CompositeKey GetPinningEdgesKey (Edge edge)
		{
			List<Edge> pinningEdges = GetPinningEdges (edge);
			if (pinningEdges == null || pinningEdges.Count == 0)
				return NULL_PIN;
			object[] values = new object[pinningEdges.Count];
			int n;
			for (n = 0; n < pinningEdges.Count; n++)
			{			
				values[n] = pinningEdges[n].CurrentSlice;
			}
			CompositeKey key = new CompositeKey(values);
			return key;
		}
		
		/// <summary>
		/// Edges without layers are left out of every list. The page edge is never pinned, and any
		/// other edge type throws.
		/// </summary>
		protected internal
		List<Edge> GetPinningEdges (Edge edge)
		{
			EdgeType edgeType = edge.Type.Value;
			List<Edge> pinningEdges = (List<Edge>)pinningEdgesMap.MapGet (edgeType);
			if (pinningEdges != null)
				return pinningEdges;
			// Row and column share the same pinning order: page, then section.
			if (edgeType == EdgeType.COLUMN_EDGE || edgeType == EdgeType.ROW_EDGE) {
				pinningEdges = new List<Edge> ();
				if (HasEdge (EdgeType.PAGE_EDGE))
					pinningEdges.Add (GetEdge (EdgeType.PAGE_EDGE));
				if (HasEdge (EdgeType.SECTION_EDGE))
					pinningEdges.Add (GetEdge (EdgeType.SECTION_EDGE));
				pinningEdgesMap.Add (edgeType, pinningEdges);
				return pinningEdges;
			} else if (edgeType == EdgeType.DATA_EDGE) {
				pinningEdges = new List<Edge> ();
				if (HasEdge (EdgeType.PAGE_EDGE))
					pinningEdges.Add (GetEdge (EdgeType.PAGE_EDGE));
				if (HasEdge (EdgeType.SECTION_EDGE))
					pinningEdges.Add (GetEdge (EdgeType.SECTION_EDGE));
				if (HasEdge (EdgeType.ROW_EDGE))
					pinningEdges.Add (GetEdge (EdgeType.ROW_EDGE));
				if (HasEdge (EdgeType.COLUMN_EDGE))
					pinningEdges.Add (GetEdge (EdgeType.COLUMN_EDGE));
				pinningEdgesMap.Add (edgeType, pinningEdges);
				return pinningEdges;
			} else if (edgeType == EdgeType.PAGE_EDGE) {
				return null;
			} else if (edgeType == EdgeType.SECTION_EDGE) {
				pinningEdges = new List<Edge> ();
				if (HasEdge (EdgeType.PAGE_EDGE))
					pinningEdges.Add (GetEdge (EdgeType.PAGE_EDGE));
				pinningEdgesMap.Add (edgeType, pinningEdges);
				return pinningEdges;
			} else {
				throw new BISvsException ("Invalid EdgeType: " + edgeType);
			}
		}


		#region Data

		/// <summary>
		/// Writes coord1 and coord2 into the row and column CurrentSlice as a side effect, so later
		/// slice and item lookups on any edge that row or column pins see the new positions. With
		/// page at 0, no section, row 4 and column 2, the data key is (0, 4, 2). A row or column
		/// edge without layers is absent from the key, even though its CurrentSlice is still set.
		/// </summary>
		protected internal
		Object GetDataValueSparse (int coord1, int coord2, String propId)
		{
			CubeDataModelSparse cdm = (CubeDataModelSparse)GetCubeDataModel ();
			var dataEdge = GetEdge (EdgeType.DATA_EDGE);
			var rowEdge = GetEdge (EdgeType.ROW_EDGE);
			var colEdge = GetEdge (EdgeType.COLUMN_EDGE);
			rowEdge.CurrentSlice = coord1;
			colEdge.CurrentSlice = coord2;
			CompositeKey dataEdgeKey = GetPinningEdgesKey (dataEdge);
			// A cell with no entry under this key yields null instead of throwing.
			Dictionary<string,Object> data = (Dictionary<string,Object>)cdm.CenterData.MapGet (dataEdgeKey);
			if (data == null)
				return null;
			return data.MapGet (propId);
		}
		
		/// <summary>
		/// Same key construction as the string overload, reading the enum-keyed center data
		/// instead.
		/// </summary>
		protected internal
		Object GetDataValueSparse (int coord1, int coord2, CellProperty prop)
		{
			CubeDataModelSparse cdm = (CubeDataModelSparse)GetCubeDataModel ();
			var dataEdge = GetEdge (EdgeType.DATA_EDGE);
			var rowEdge = GetEdge (EdgeType.ROW_EDGE);
			var colEdge = GetEdge (EdgeType.COLUMN_EDGE);
			rowEdge.CurrentSlice = coord1;
			colEdge.CurrentSlice = coord2;
			CompositeKey dataEdgeKey = GetPinningEdgesKey (dataEdge);
			Dictionary<CellProperty,Object> data = (Dictionary<CellProperty,Object>)cdm.CenterDataPropEnum.MapGet (dataEdgeKey);
			if (data == null)
				return null;
			return data.MapGet (prop);
		}
	
		protected internal
		Dictionary<String, Object> GetDataValuesSparsePropStr (int coord1, int coord2)
		{
			CubeDataModelSparse cdm = (CubeDataModelSparse)GetCubeDataModel ();
			var dataEdge = GetEdge (EdgeType.DATA_EDGE);
			var rowEdge = GetEdge (EdgeType.ROW_EDGE);
			var colEdge = GetEdge (EdgeType.COLUMN_EDGE);
			rowEdge.CurrentSlice = coord1;
			colEdge.CurrentSlice = coord2;
			CompositeKey dataEdgeKey = GetPinningEdgesKey (dataEdge);
			return (Dictionary<String, Object>)cdm.CenterData.MapGet (dataEdgeKey);
		}
		
		protected internal
		Dictionary<CellProperty, Object> GetDataValuesSparsePropEnum (int coord1, int coord2)
		{
			CubeDataModelSparse cdm = (CubeDataModelSparse)GetCubeDataModel ();
			var dataEdge = GetEdge (EdgeType.DATA_EDGE);
			var rowEdge = GetEdge (EdgeType.ROW_EDGE);
			var colEdge = GetEdge (EdgeType.COLUMN_EDGE);
			rowEdge.CurrentSlice = coord1;
			colEdge.CurrentSlice = coord2;
			CompositeKey dataEdgeKey = GetPinningEdgesKey (dataEdge);
			return (Dictionary<CellProperty,Object>)cdm.CenterDataPropEnum.MapGet (dataEdgeKey);
		}
		
		/// <summary>
		/// The dense layout stores one jagged array per page and section combination, so the key
		/// comes from the row edge's pinning (page and section only) and then indexes
		/// [coord1][coord2]. The edges' CurrentSlice values are left unchanged. A missing array or
		/// row gives null, while out-of-range coordinates throw.
		/// </summary>
		protected internal
		Object GetDataValueDense (int coord1, int coord2, String propId)
		{
			CubeDataModelDense cdm = (CubeDataModelDense)GetCubeDataModel ();
			var dataEdge = GetEdge (EdgeType.ROW_EDGE);
			CompositeKey dataEdgeKey = GetPinningEdgesKey (dataEdge);
			Object[][] data = (Object[][])cdm.CenterData.MapGet (dataEdgeKey);
			if (data == null)
				return null;
			var datarow = data[coord1];
			if(datarow == null)
				return null;
			Dictionary<String, Object> values = (Dictionary<String, Object>)datarow[coord2];
			
			return values.MapGet (propId);
		}
		
		/// <summary>
		/// Same layout as the string overload, read from the enum-keyed center data.
		/// </summary>
		protected internal
		Object GetDataValueDense (int coord1, int coord2, CellProperty prop)
		{
			CubeDataModelDense cdm = (CubeDataModelDense)GetCubeDataModel ();
			var dataEdge = GetEdge (EdgeType.ROW_EDGE);
			CompositeKey dataEdgeKey = GetPinningEdgesKey (dataEdge);
			Object[][] data = (Object[][])cdm.CenterDataPropEnum.MapGet (dataEdgeKey);
			if (data == null)
				return null;
			var datarow = data[coord1];
			if (datarow == null)
				return null;
			Dictionary<CellProperty, Object> values = (Dictionary<CellProperty, Object>)datarow[coord2];
			return values.MapGet (prop);
		}
	
		/// <summary>
		/// Returns the cell's whole string-keyed property dictionary from the dense array, or null
		/// when the array or row is missing.
		/// </summary>
		protected internal
		Dictionary<String, Object> GetDataValuesDensePropStr (int coord1, int coord2)
		{
			CubeDataModelDense cdm = (CubeDataModelDense)GetCubeDataModel ();
			var dataEdge = GetEdge (EdgeType.ROW_EDGE);
			CompositeKey dataEdgeKey = GetPinningEdgesKey (dataEdge);
			Object[][] data = (Object[][])cdm.CenterData.MapGet (dataEdgeKey);
			if (data == null)
				return null;
			var datarow = data[coord1];
			if (datarow == null)
				return null;
			return (Dictionary<String, Object>)datarow [coord2];
		}
		
		/// <summary>
		/// Enum-keyed counterpart of GetDataValuesDensePropStr, with the same null handling.
		/// </summary>
		protected internal
		Dictionary<CellProperty, Object> GetDataValuesDensePropEnum (int coord1, int coord2)
		{
			CubeDataModelDense cdm = (CubeDataModelDense)GetCubeDataModel ();
			var dataEdge = GetEdge (EdgeType.ROW_EDGE);
			CompositeKey dataEdgeKey = GetPinningEdgesKey (dataEdge);
			Object[][] data = (Object[][])cdm.CenterDataPropEnum.MapGet (dataEdgeKey);
			if (data == null)
				return null;
			var datarow = data[coord1];
			if (datarow == null)
				return null;
			return (Dictionary<CellProperty, Object>)datarow[coord2];
		}
		
		#endregion
	}
}
